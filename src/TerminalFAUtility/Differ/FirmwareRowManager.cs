/*
 * One lazily created instance holds a reference firmware and a device firmware, each built from
 * raw bytes. Once both are loaded, they are ordered by row count into Min and Max, and AreEqual is
 * set from size and hash matches. CompareContent then checks rows pairwise, and Clear resets the
 * instance for new images.
 */
using System;
using System.Linq;

namespace TerminalFAUtility.Differ
{
    public class FirmwareRowManager
    {
        private static FirmwareRowManager _instance = null;

        private Firmware etalon;
        private Firmware device;
        private Firmware Min;
        private Firmware Max;

        public static FirmwareRowManager Instance
        {
            get {
                if (_instance == null)
                    _instance = new FirmwareRowManager();

                return _instance;
            }
        }

        private FirmwareRowManager() { }

        public Firmware Etalon
        {
            get { return etalon; }
        }
        
        public Firmware Device { 
            get{ return device; }
        }

        public bool AreEqual {get; private set; }

        public void Clear()
        {
            AreEqual = false;
            Min = Max = etalon = device = null;
        }

        public void LoadEtalon(byte[] data)
        {
            // While an etalon is already present, the new bytes are ignored; call Clear first to
            // replace it.
            if (etalon == null)
            {
                etalon = new Firmware(data);
            }

            if (device != null)
            {
                if (etalon.RowsList.Count <= device.RowsList.Count)
                { Min = etalon; Max = device; }
                else
                { Max = etalon; Min = device; }


                // This path compares only size and MD5, while LoadDevice also compares CRC32, so
                // the result depends on which image is loaded last.
                AreEqual = (device.Size == etalon.Size) &&
                            (device.HashMD5 == etalon.HashMD5);
            }
        }

        public void LoadDevice(byte[] data)
        {
            if (device == null)
            {
                device = new Firmware(data);
            }

            if (etalon != null)
            {
                if (etalon.RowsList.Count <= device.RowsList.Count)
                { Min = etalon; Max = device; }
                else
                { Max = etalon; Min = device; }


                AreEqual = (device.Size == etalon.Size) &&
                    (device.HashMD5 == etalon.HashMD5) && (device.HashCRC32 == etalon.HashCRC32);
            }
        }

        public bool Ready
        {
            get
            {
                return (device != null && etalon != null);
            }
        }

        public bool CompareContent()
        {
            bool result = true;

            // Compares only the first Min.RowsList.Count rows and skips extra rows in the longer
            // image. Both images must be loaded, or Min is null.
            for (int i = Min.RowsList.Count, j = 0; j < i; j++)
            {
                result &= etalon.RowsList[j].CheckForEquality(device.RowsList[j]);
            }

            // Rows are still compared when AreEqual is false; in that case false is returned
            // whatever the row results were.
            if (!AreEqual)
                return false;

            return result;
        }
    }
}
