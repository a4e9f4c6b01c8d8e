/*
 * Computes the MD5 (uppercase hex) and CRC32 of a firmware image and splits it into 16-byte
 * FirmwareRow objects so two images can be compared row by row. The navigation methods search for
 * rows whose EqualityFlag is false, and that flag is set only by FirmwareRow.CheckForEquality, so
 * until rows are compared every row counts as different.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TerminalFAUtility.Differ
{
    public class Firmware
    {
        private static readonly int RowSize = 0x10;
        public string HashMD5 { get; private set; }
        public string HashCRC32 { get; private set; }
        public int Size { get; set; }
        public List<FirmwareRow> RowsList { get; private set; }

        public Firmware(byte[] data)
        {
            this.Size = data.Length;
            System.Security.Cryptography.MD5CryptoServiceProvider md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hash = md5Hash.ComputeHash(data);
            md5Hash.Dispose();
            this.HashMD5 = hash.Aggregate(new StringBuilder(), (current, item) => current.Append(item.ToString("X2"))).ToString();
            this.HashCRC32 = CRC32.Crc32.Compute(0xffffffff, data).ToString("X8");
            LoadRowsList(data);
        }
        private void LoadRowsList(byte[] data)
        {
            byte[] rowData = new byte[RowSize];
            this.RowsList = new List<FirmwareRow>();
            // Integer division drops a trailing partial row: a 0x25-byte image gives 2 rows, and
            // its last 5 bytes appear only in Size and the hashes.
            int count = data.Length / RowSize;
            for (int row = 0; row < count; row++)
            {
                // The single rowData buffer is reused for every row, which works only because the
                // FirmwareRow constructor copies it.
                Array.Copy(data, row * RowSize, rowData, 0, RowSize);
                this.RowsList.Add(new FirmwareRow(row, rowData));
            }
        }
        public int getNextDifferenceRow(int startRow)
        {
            // Returns the first differing row after startRow, or -1 if there is none; passing -1
            // starts the search at row 0.
            FirmwareRow result = this.RowsList.FirstOrDefault(item => item.Row > startRow && !item.EqualityFlag);
            if (result == null)
            {
                return -1;
            }
            return result.Row;
        }
        public int getPrevDifferenceRow(int startRow)
        {
            // Enumerable.Reverse yields a reversed sequence without reordering RowsList, so the
            // first match is the nearest differing row before startRow.
            FirmwareRow result = Enumerable.Reverse(this.RowsList).FirstOrDefault(item => item.Row < startRow && !item.EqualityFlag);
            if (result == null)
            {
                return -1;
            }
            return result.Row;

        }
        public override string ToString()
        {
            return String.Format("Размер: {0} байт\r\nMD5: {1}", this.Size, this.HashMD5);
        }
    }
}
