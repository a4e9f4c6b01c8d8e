/*
 * Reads documents out of a device over a serial port and packs them into one report file.
 * GetFiscalParams fills the registration fields, and GetSessionState fills the counters and starts
 * an empty document list. Each GetCurrentDocument call fetches one document in blocks, checks its
 * CRC16, adds it to the list and moves the device to the next record; callers can repeat it until
 * mustBreak is set. SaveFile then writes a header, a CRC32 and every collected body, and each
 * exchange goes through SendCommand, which opens a new port from application settings for every
 * request.
 */
using FenteDor.CRC;
using FenteDor.AutonomReport;
using FenteDor.Command;
using FenteDor.PesponseParser;
using FenteDor.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Text;
using TerminalFAUtility.CRC32;

namespace FenteDor.AutonomReport
{
    public class ReportLoader
    {
        /// <summary>
        /// Block length asked for in every 0xD5 request, including the last block of a document.
        /// </summary>
        private static readonly int BLOCK_SIZE = 1000;
        /// <summary>
        /// The four counters below are set only by a successful GetSessionState and keep their
        /// values until its next success.
        /// </summary>
        private int totalCount;
        private int firstNumber;
        private int sessionCount;
        private int currentNumber;
        private string rnm;
        private string fn_serial;

        /// <summary>
        /// Replaced on every GetCurrentDocument call that gets past the header request.
        /// </summary>
        private OismDocument currentOismDocument;
        private List<OismDocument> docList;

        private static readonly Encoding enc866 = Encoding.GetEncoding(866);
        private static ReportLoader _instance = null;

        public ReportLoader() { }

        /// <summary>
        /// Created lazily on first access with no locking; the public constructor still allows
        /// separate instances that share no state with this one.
        /// </summary>
        public static ReportLoader Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ReportLoader();
                }
                return _instance;
            }
        }

        public int TotalCount { get { return this.totalCount; } }
        public int FirstNumber { get { return this.firstNumber; } }
        public int SessionCount { get { return this.sessionCount; } }
        public int CurrentNumber { get { return this.currentNumber; } }
        public string Rnm { get { return this.rnm; } }
        public string FnSerial { get { return this.fn_serial; } }

        public OismDocument CurrentOismDocument { get { return this.currentOismDocument; } }
        public List<OismDocument> DocList { get { return this.docList; } }

        /// <summary>
        /// Returns false at the first transport failure or non-zero device code, so rnm may already
        /// be updated while fn_serial keeps its old value.
        /// </summary>
        public bool GetFiscalParams()
        {
            byte[] cmdGetRnm = new CommandGenerator().GetCommand((byte)Command.Command.GET_CURRENY_REGISTRATION_PARAMS, new byte[0]);
            byte[] cmdGetFNSerial = new CommandGenerator().GetCommand((byte)Command.Command.GET_STORAGE_SERIAL, new byte[0]);

            byte[] responseData;
            byte ec;

            if (SendCommand(cmdGetRnm, out responseData, out ec))
            {
                if (ec == 0)
                {
                    // Only the first 20 bytes become the registration number; the serial below
                    // takes the whole response.
                    this.rnm = enc866.GetString(responseData, 0, 20);
                }
                else
                    return false;
            }
            else
                return false;


            if (SendCommand(cmdGetFNSerial, out responseData, out ec))
            {
                if (ec == 0)
                {
                    this.fn_serial = enc866.GetString(responseData);
                }
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// The returned error text tells a transport failure apart from a device error code; only
        /// on success are the counters updated and the list reset.
        /// </summary>
        public bool GetSessionState(bool doWork, out string errMessage)
        {
            errMessage = string.Empty;

            byte[] cmdGetSessionState = new CommandGenerator().GetCommand(0xD3, new byte[] { (byte)(doWork ? 1 : 0) });
            byte[] responseData;
            byte ecGetSessionState;

            if (SendCommand(cmdGetSessionState, out responseData, out ecGetSessionState))
            {
                if (ecGetSessionState == 0)
                {
                    // Response layout: bytes 0-1 total count, 2-5 first number, 6-7 session count,
                    // 8-11 current number.
                    this.totalCount = (int)UINT32.GetInt(responseData.Take(2).ToArray());
                    this.firstNumber = (int)UINT32.GetInt(responseData.Skip(2).Take(4).ToArray());
                    this.sessionCount = (int)UINT32.GetInt(responseData.Skip(6).Take(2).ToArray());
                    this.currentNumber = (int)UINT32.GetInt(responseData.Skip(8).Take(4).ToArray());
                    // Drops any documents collected earlier, so GetCurrentDocument must come after
                    // this call.
                    this.docList = new List<OismDocument>();
                }
                else
                {
                    errMessage = "Ошибка выполнения команды " + ecGetSessionState.ToString();
                    return false;
                }
            }
            else
            {
                errMessage = "Ошибка подключения к ККТ";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always leaves a new empty list, even when none existed, which also meets the
        /// precondition of GetCurrentDocument.
        /// </summary>
        public void ClearDocuments()
        {
            if (this.docList != null)
                this.docList.Clear();

            this.docList = new List<OismDocument>();
        }

        /// <summary>
        /// Returns false only when the device rejects the header request; block, CRC, advance and
        /// connection failures throw. docList must be non-null first, or the Add below throws.
        /// </summary>
        public bool GetCurrentDocument(out bool mustBreak)
        {
            mustBreak = false;

            byte[] cmdGetCurrentDocumentHeader = new CommandGenerator().GetCommand(0xD4, new byte[] { 0 });
            byte[] responseData;
            byte ec;

            if (SendCommand(cmdGetCurrentDocumentHeader, out responseData, out ec))
            {
                if (ec != 0)
                {
                    return false;
                }

                // Header layout: bytes 0-1 document size, bytes 2-5 document index.
                int size = (int)UINT32.GetInt(responseData.Take(2).ToArray());
                int docIndex = (int)UINT32.GetInt(responseData.Skip(2).Take(4).ToArray());

                // Rounds up to whole blocks, e.g. size 2500 gives 2 + 1 = 3 requests at offsets 0,
                // 1000 and 2000; size 0 gives none.
                int numBlocks = size / BLOCK_SIZE + (size % BLOCK_SIZE > 0 ? 1 : 0);

                this.currentOismDocument = new OismDocument(docIndex, size);

                for (int i = 0; i < numBlocks; i++)
                {
                    byte[] nextBlockData = UINT16.GetBytes(i * BLOCK_SIZE).Concat(UINT16.GetBytes(BLOCK_SIZE)).ToArray();

                    byte[] cmdNextBlock = new CommandGenerator().GetCommand(0xD5, nextBlockData);

                    if (SendCommand(cmdNextBlock, out responseData, out ec) && ec == 0)
                    {
                        this.currentOismDocument.Append(responseData);
                    }
                    else
                    {
                        throw new Exception("Ошибка запроса блока данных уведомления");
                    }
                }

                // Checked before the document is added or the device is advanced, so a mismatched
                // document is neither collected nor skipped past.
                if (this.currentOismDocument.CRC16_Stored != this.currentOismDocument.CalculateCRC16())
                {
                    throw new Exception("Не совпадение CRC16");
                }

                this.docList.Add(currentOismDocument);

                //подтверждение текущего документа, переход на следующую запись
                cmdGetCurrentDocumentHeader = new CommandGenerator().GetCommand(0xD4, new byte[] { 1 });

                if (!this.SendCommand(cmdGetCurrentDocumentHeader, out responseData, out ec))
                {
                    throw new Exception("Ошибка перехода на следующую запись");
                }

                // A non-zero code other than 8 after advancing still returns true with mustBreak
                // false.
                if (ec == 8)
                {
                    mustBreak = true;
                }
            }
            else
            {
                throw new Exception("Ошибка запроса документа к ККТ");
            }

            return true;
        }

        /// <summary>
        /// Payload is the byte 1, the 4-byte document index and its 2-byte stored CRC16; a device
        /// error gives false, a transport failure throws.
        /// </summary>
        public bool ConfirmDocument(OismDocument doc)
        {
            byte[] data = new byte[] { 1 }.Concat(UINT32.GetBytes(doc.Index)).Concat(UINT16.GetBytes(doc.CRC16_Stored)).ToArray();

            byte[] cmdConfirmDocument = new CommandGenerator().GetCommand(0xD6, data);

            byte[] responseData;
            byte ec;

            if (SendCommand(cmdConfirmDocument, out responseData, out ec))
            {
                if (ec != 0) return false;
            }
            else
            {
                throw new Exception("Ошибка запроса документа к ККТ");
            }

            return true;
        }

        /// <summary>
        /// Needs rnm and fn_serial set by GetFiscalParams and a non-null docList, otherwise
        /// encoding or iteration throws; always returns true when it finishes.
        /// </summary>
        public bool SaveFile(string file)
        {
            byte[] version = enc866.GetBytes(String.Format("Отчет о реализации маркированного товара (сформировано {0:dd.MM.yyyy})", DateTime.Now));
            byte[] management = enc866.GetBytes("TerminalFAUtility".PadRight(256));
            byte[] rnmData = enc866.GetBytes(this.rnm);
            byte[] fns = enc866.GetBytes(this.fn_serial);
            byte[] form = new byte[] { 04 };
            byte[] numFrom = UINT32.GetBytes(this.firstNumber);
            // Last number covered by the report, e.g. first 100 and total 5 give 104; taken from
            // the session counters, not from how many documents were collected.
            byte[] numTo = UINT32.GetBytes(this.firstNumber + this.totalCount - 1);
            byte[] numCount = UINT32.GetBytes(this.totalCount);

            byte[] headerBytes = version
                .Concat(management)
                .Concat(rnmData)
                .Concat(fns)
                .Concat(form)
                .Concat(numFrom)
                .Concat(numTo)
                .Concat(numCount).ToArray();

            // The checksum covers the header and then each body in list order, but not itself, and
            // is written between the header and the bodies.
            CRC32_Ported crc32_P = new CRC32_Ported();
            crc32_P.Accumulate(headerBytes);

            foreach (var doc in this.docList)
            {
                crc32_P.Accumulate(doc.Body);
            }

            uint crc32Value = crc32_P.FinalizeHash();

            headerBytes = headerBytes.Concat(UINT32.GetBytes((int)crc32Value)).ToArray();

            // FileMode.Create overwrites an existing file.
            using (var fs = new FileStream(file, FileMode.Create))
            {
                fs.Write(headerBytes, 0, headerBytes.Length);
                foreach (var doc in this.docList)
                {
                    fs.Write(doc.Body, 0, doc.Body.Length);
                }
                fs.Close();
            }

            return true;
        }

        /// <summary>
        /// Returns true whenever a complete frame passes ResponseIsValid, even when the device
        /// reports an error; any read failure, timeout or failed check is caught and gives false.
        /// </summary>
        private bool SendCommand(byte[] requestBytes, out byte[] responseData, out byte errorCode)
        {
            errorCode = 0;
            responseData = null;

            // Room for 4 header bytes, 1024 data bytes and 2 trailing bytes; a larger declared
            // length makes the reads below throw and the call return false.
            byte[] responseBuffer = new byte[1030];
            int numHeaderBytes = 4;
            using (SerialPort sp = new SerialPort(FenteDor.Properties.Settings.Default.ComPort, FenteDor.Properties.Settings.Default.BaudRate, Parity.None, 8, StopBits.One))
            {
                sp.ReadTimeout = 10000;

                try
                {
                    sp.Open();

                    sp.Write(requestBytes, 0, requestBytes.Length);

                    for (int i = 0; i < numHeaderBytes; i++)
                    {
                        // The first byte may take up to 10 seconds; after the header the timeout
                        // drops to 500 ms per byte.
                        sp.Read(responseBuffer, i, 1);
                    }

                    sp.ReadTimeout = 500;

                    // Bytes 2 and 3 of the header give the data length; data plus 2 trailing bytes
                    // follow, so a frame is numDataBytes + 6 bytes long.
                    int numDataBytes = (int)UINT32.GetIntBE(responseBuffer.Skip(2).Take(2).ToArray());

                    for (int i = 0; i < numDataBytes + 2; i++)
                    {    
                        sp.Read(responseBuffer, numHeaderBytes + i, 1);
                    }

                    byte[] response = responseBuffer.Take(numDataBytes + 6).ToArray();

                    if (response.ResponseIsValid())
                    {
                        // A non-zero status at byte 4 puts the error code from byte 5 in errorCode
                        // and leaves responseData null.
                        byte responseStatus = response[4];
                        if (responseStatus != 0)
                        {
                            errorCode = response[5];
                        }
                        else
                        {
                            responseData = response.GetData();
                        }
                    }
                    else
                    {
                        throw new Exception("Контрольная сумма неверна");
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
