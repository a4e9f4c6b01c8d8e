/*
 * Runs an interactive test console for a device reached over a serial port. The user logs in, the
 * form lists command groups allowed for that user type, and a double-click on a command draws
 * input controls from the command's parameter descriptions, filling some of them from the device
 * first. ExecButton_Click then serializes those controls in order into tag-length-value bytes
 * (GetCommandData), frames and sends them (SerialPortSendCommand), logs both frames in hex and
 * decodes the reply per command at fixed byte offsets (WriteResult). currentCommand, paramsControl
 * and stlvList are shared between these steps, so a command must be selected and its controls
 * drawn before it can be executed.
 */
using TerminalFAUtility.Cashe;
using FenteDor.Command;
using FenteDor.CRC;
using FenteDor.Group;
using FenteDor.Param;
using FenteDor.PesponseParser;
using FenteDor.Properties;
using FenteDor.TLV;
using FenteDor.Type;
using FenteDor.User;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TerminalFAUtility;

namespace FenteDor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One STLV record per STLV parameter of the current command, in the order AddSTLVControl
        /// met them; GetCommandData pairs them by that order with the STLV entries in
        /// paramsControl, so both lists must be built in the same pass.
        /// </summary>
        private List<STLV> stlvList = new List<STLV>();

        /// <summary>
        /// Baud rates offered as choices in the connection dialog; the chosen one is read back from
        /// Settings.Default.BaudRate when a port is opened.
        /// </summary>
        private static int[] baudRates = new[] { 2400, 4800, 9600, 19200, 38400, 76800, 115200 };

        /// <summary>
        /// User type picked in the login dialog on first show; DrawTree compares each group's user
        /// against it.
        /// </summary>
        private static UserType currentUser;

        /// <summary>
        /// Command picked in the tree; DrawParams, WriteResult and ExecButton_Click all read it, so
        /// it must be set before any of them runs.
        /// </summary>
        private static CommandItem currentCommand = null;

        /// <summary>
        /// Input controls for the current command in drawing order, which is also the order
        /// GetCommandData serializes them in; STLV entries sit here with a null control.
        /// </summary>
        private static List<ControlItem> paramsControl = new List<ControlItem>();

        /// <summary>
        /// Ширина контрола для вывода параметров
        /// </summary>
        private int controlsWidth = 450;

        /// <summary>
        /// Suffix of the window title, shown after the saved port name.
        /// </summary>
        private string project_name = "Terminal-FA"; 

        /// <summary>
        /// Sets up the designer layout, then puts the saved port name into the title; with no saved
        /// port the title set by the designer stays.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            var comPort = Settings.Default.ComPort;

            if (!string.IsNullOrEmpty(comPort))
            {
                this.Text = $"{comPort} - {project_name}";
            }
        }

        /// <summary>
        /// Opens a new port with the saved name and speed, 8 data bits, no parity and one stop bit;
        /// the caller owns it and must dispose it, as SerialPortSendCommand does with using.
        /// </summary>
        private SerialPort GetSerialPort()
        {
            var serialPort = new SerialPort(Settings.Default.ComPort, Settings.Default.BaudRate, Parity.None, 8, StopBits.One);
            serialPort.WriteTimeout = 1000;
            // This 20-second limit applies to each single Read call in SerialPortSendCommand, so a
            // silent device blocks the UI that long before a TimeoutException.
            serialPort.ReadTimeout = 20000;
            // Opening throws when the port name is empty, missing or already in use; the exception
            // reaches the catch of the event handler that started the exchange.
            serialPort.Open();

            return serialPort;
        }

        #region Draw Methods

        /// <summary>
        /// Turns a decoded reply into text: a timestamp, then either the list of error codes or the
        /// command's fields read at fixed byte offsets of data, the payload without frame header
        /// and status byte.
        /// </summary>
        private void WriteResult(byte answer, byte[] data)
        {
            // Assigning Text rather than appending drops the output of the previous command.
            ResultTextBox.Text = $"[{DateTime.Now.ToString("HH:mm:ss")}] ";

            // Status zero is success; any other status means the payload holds error codes instead
            // of fields.
            if (answer == 0)
            {
                ResultTextBox.AppendText("Команда успешно выполнена.");
            }
            else
            {
                ResultTextBox.AppendText("Не удалось выполнить команду:");

                // Every byte of the payload is one error code, each printed on its own line
                // through the error text table.
                foreach (var error in data)
                {
                    ResultTextBox.AppendText($"\r\n - {Error.ErrorData.GetErrorText(error)}");
                }

                // Returning here keeps the error payload from being decoded as command fields
                // below.
                return;
            }

            // An empty or null payload prints only the success line; a command with no case below
            // prints just the heading.
            if (data != null && data.Length > 0)
            {
                ResultTextBox.AppendText($"\r\n\r\n Параметры: ");
                // The branch is chosen by the command that was sent, not by anything in the reply,
                // so a reply of another layout is decoded with the wrong offsets.
                var com = currentCommand.CmdType;

                switch (com)
                {
                    // Reply layout: 12 ASCII bytes of serial number, 5 date-time bytes, then
                    // single bytes at 17 (critical errors flag), 18 (printer status), 19 (storage
                    // connected) and 20 (life phase), 21 bytes in all.
                    case Command.Command.GET_STATUS:
                        {
                            ResultTextBox.AppendText($"\r\n > Заводской номер ККТ: {ASCII.GetString(data.Take(12).ToArray())}");
                            ResultTextBox.AppendText($"\r\n > Текущие дата/время в ККТ: {DATETIME.GetString(data.Skip(12).Take(5).ToArray())}");
                            ResultTextBox.AppendText($"\r\n > Критические ошибки в ККТ: {(data[17] > 0 ? "Да" : "Нет")}");
                            ResultTextBox.AppendText($"\r\n > Статус печатающего устройства: {ResponseConvertor.GetPrinterStatus(data[18])}");
                            ResultTextBox.AppendText($"\r\n > ФН: {(data[19] > 0 ? "Подключен" : "Не подключен")}");
                            ResultTextBox.AppendText($"\r\n > Фаза жизни ФН: {data[20]}");
                            break;
                        }
                    case Command.Command.GET_SERIAL:
                        {
                            ResultTextBox.Text += $"\r\n > Заводской номер ККТ: {ASCII.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_FIRMWARE:
                        {
                            ResultTextBox.Text += $"\r\n > Версия ПО ККТ: {ASCII.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_FIRMWARE_V2:
                        {
                            ResultTextBox.Text += $"\r\n > Версия конфигурации: {ASCII.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_MODEL:
                        {
                            ResultTextBox.Text += $"\r\n > Модель ККТ: Терминал-ФА";
                            break;
                        }
                    case Command.Command.GET_STORAGE_SERIAL:
                        {
                            ResultTextBox.Text += $"\r\n > Заводской номер ФН: {ASCII.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_STORAGE_VERSION:
                        {
                            ResultTextBox.Text += $"\r\n > Версия ПО ФН: {ASCII.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_STORAGE_VALIDITY:
                        {
                            // The first 3 bytes are a date; bytes 3 and 4 are the remaining and
                            // used re-registration counts, each shown as a plain number from 0 to
                            // 255.
                            ResultTextBox.Text += $"\r\n > Срок действия ФН до: {DATE.GetString(data.Take(3).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Доступно перерегистраций ККТ: {data[3]}";
                            ResultTextBox.Text += $"\r\n > Проведено перерегистраций ККТ: {data[4]}";
                            break;
                        }
                    case Command.Command.GET_STORAGE_STATUS:
                       {
                            // Layout: five status bytes 0 to 4, date-time at 5 to 9, 16 ASCII
                            // bytes of the storage number at 10 to 25, and from 26 to the end the
                            // last document number.
                            ResultTextBox.Text += $"\r\n > Фаза жизни: { ResponseConvertor.GetFnPhase(data[0])}";
                            ResultTextBox.Text += $"\r\n > Текущий документ: { ResponseConvertor.GetCurrentDocumentStatus(data[1])}";
                            ResultTextBox.Text += $"\r\n > Данные документа: { ResponseConvertor.GetDocumentData(data[2])}";
                            ResultTextBox.Text += $"\r\n > Состояние смены: { ResponseConvertor.GetSessionState(data[3])}";
                            ResultTextBox.Text += $"\r\n > Флаги предупреждения: { ResponseConvertor.GetWarnings(data[4])}";
                            ResultTextBox.Text += $"\r\n > Дата и время: { DATETIME.GetString(data.Skip(5).Take(5).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер ФН: { ASCII.GetString(data.Skip(10).Take(16).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер последнего ФД: { UINT32.GetInt(data.Skip(26).ToArray())}";
                            break;
                        }
                    case Command.Command.GET_CURRENY_REGISTRATION_PARAMS:
                        {
                            // Layout: 20 ASCII bytes at 0, 12 ASCII bytes at 20, then single bytes
                            // 32 (work mode), 33 (taxation code) and 34 (agent flag, shown as two
                            // hex digits, e.g. 0x0A).
                            ResultTextBox.Text += $"\r\n > РНМ ККТ: { ASCII.GetString(data.Take(20).ToArray())}";
                            ResultTextBox.Text += $"\r\n > ИНН: { ASCII.GetString(data.Skip(20).Take(12).ToArray())}";
                            ResultTextBox.Text += $"\r\n   > Режим работы: {ResponseConvertor.GetWorkMode(data[32])}";
                            ResultTextBox.Text += $"\r\n   > Код налогообложения: {ResponseConvertor.GetTaxation(data[33])}";
                            ResultTextBox.Text += $"\r\n   > Признак агента: 0x{data[34].ToString("X2")}";
                            break;
                        }
                    // Nothing is printed for this reply; the double-click handler sends the same
                    // command itself and hands the reply to RegistrationCache.ParseFromDevice.
                    case Command.Command.GET_FULL_REGISTER_PARAMS:
                        {
                            break;
                        }
                    case Command.Command.GET_STORAGE_ERRORS:
                        {
                            ResultTextBox.Text += $"\r\n > Ошибки ФН: {BYTES.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_IP_PARAMS:
                        {
                            // Three 4-byte addresses printed in dotted form byte by byte; bytes
                            // 192, 168, 0, 1 at offsets 0 to 3 print as 192.168.0.1.
                            ResultTextBox.Text += $"\r\n > ip addr: {data[0]}.{data[1]}.{data[2]}.{data[3]}";
                            ResultTextBox.Text += $"\r\n > netmask: {data[4]}.{data[5]}.{data[6]}.{data[7]}";
                            ResultTextBox.Text += $"\r\n > gateway: {data[8]}.{data[9]}.{data[10]}.{data[11]}";
                            break;
                        }
                    case Command.Command.END_REGISTRATION:
                        {
                            // Four bytes of document number, then everything after offset 4 read
                            // as the fiscal sign.
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(4).ToArray())}";
                            break;
                        }
                    case Command.Command.END_CLOSING:
                        {
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(4).ToArray())}";
                            break;
                        }
                    case Command.Command.GET_CURRENT_SESSION_PARAMS:
                        {
                            ResultTextBox.Text += $"\r\n > Состояние смены: {ResponseConvertor.GetSessionState(data[0])}";
                            // Byte 0 is the session state, bytes 1 and 2 the session number, and
                            // the rest the receipt number.
                            ResultTextBox.Text += $"\r\n > Номер смены: {UINT32.GetInt(data.Skip(1).Take(2).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер чека: {UINT32.GetInt(data.Skip(3).ToArray())}";
                            break;
                        }
                    case Command.Command.COMMIT_OPEN_SESSION:
                        {
                            // The commit replies share one layout: 2-byte number at 0, 4-byte
                            // document number at 2, fiscal sign from 6, so a 10-byte payload fills
                            // all three fields.
                            ResultTextBox.Text += $"\r\n > Номер открытой смены: {UINT32.GetInt(data.Take(2).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Skip(2).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(6).ToArray())}";
                            break;
                        }
                    case Command.Command.COMMIT_RECEIPT:
                        {
                            ResultTextBox.Text += $"\r\n > Номер чека: {UINT32.GetInt(data.Take(2).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Skip(2).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(6).ToArray())}";
                            break;
                        }
                    case Command.Command.COMMIT_RECEIPT_CORRECTION:
                        {
                            ResultTextBox.Text += $"\r\n > Номер чека: {UINT32.GetInt(data.Take(2).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Skip(2).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(6).ToArray())}";
                            break;
                        }
                    case Command.Command.COMMIT_CLOSE_SESSION:
                        {
                            ResultTextBox.Text += $"\r\n > Номер закрытой смены: {UINT32.GetInt(data.Take(2).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Skip(2).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(6).ToArray())}";
                            break;
                        }
                    case Command.Command.FIND_FISCAL_DOCUMENT:
                        {
                            // Byte 0 is the document type and byte 1 the acknowledgement flag; the
                            // type also selects the type-specific block read below.
                            ResultTextBox.Text += $"\r\n > Тип документа: {ResponseConvertor.GetCurrentDocumentArchive(data[0])}";
                            ResultTextBox.Text += $"\r\n > Получено ли подтверждение ОФД: {ResponseConvertor.GetYesNo(data[1])}";
                            ResultTextBox.Text += $"\r\n > Данные ФД: ";

                            // For every nonzero type bytes 2 to 14 hold a common block: date-time
                            // at 2, document number at 7, fiscal sign at 11.
                            if (data[0] != 0)
                            {
                                ResultTextBox.Text += $"\r\n   > Дата и время: {DATETIME.GetString(data.Skip(2).Take(5).ToArray())}";
                                ResultTextBox.Text += $"\r\n   > Номер ФД: {UINT32.GetInt(data.Skip(7).Take(4).ToArray())}";
                                ResultTextBox.Text += $"\r\n   > Фискальный признак: {UINT32.GetInt(data.Skip(11).Take(4).ToArray())}";
                            }
                            else
                            {
                                // Type 0 has no known layout, so only a placeholder is printed and
                                // decoding stops.
                                ResultTextBox.Text += "??? ";
                                return;
                            }

                            // Type-specific fields all start at offset 15; a type with no case
                            // prints only the common block.
                            switch (data[0])
                            {
                                case 1:
                                    {
                                        ResultTextBox.Text += $"\r\n   > ИНН: {ASCII.GetString(data.Skip(15).Take(12).ToArray())}";
                                        ResultTextBox.Text += $"\r\n   > Регистрационный номер ККТ: {ASCII.GetString(data.Skip(27).Take(20).ToArray())}";
                                        ResultTextBox.Text += $"\r\n   > Код налогообложения: {ResponseConvertor.GetTaxation(data[47])}";
                                        ResultTextBox.Text += $"\r\n   > Режим работы: {ResponseConvertor.GetWorkMode(data[48])}";
                                        break;
                                    }
                                // Types 2 and 5 carry only a session number, read from 15 to the
                                // end.
                                case 2:
                                case 5:
                                    {
                                        ResultTextBox.Text += $"\r\n   > Номер смены: { UINT32.GetInt(data.Skip(15).ToArray())}";

                                        break;
                                    }
                                // Types 3, 4, 31 and 41 carry an operation type byte at 15 and the
                                // sum in kopecks from 16 to the end.
                                case 3:
                                case 4:
                                case 31:
                                case 41:
                                    {
                                        ResultTextBox.Text += $"\r\n   > Тип операции: {ResponseConvertor.GetOperationType(data[15])}";
                                        ResultTextBox.Text += $"\r\n   > Сумма операции (коп): {UINT32.GetInt(data.Skip(16).ToArray())}";
                                        break;
                                    }
                                // Type 6 has the 12-byte INN and then the registration number
                                // running to the end, with no fixed length.
                                case 6:
                                    {
                                        ResultTextBox.Text += $"\r\n   > ИНН: {ASCII.GetString(data.Skip(15).Take(12).ToArray())}";
                                        ResultTextBox.Text += $"\r\n   > Регистрационный номер ККТ: {ASCII.GetString(data.Skip(27).ToArray())}";
                                        break;
                                    }
                                // Type 11 has the same fields as type 1 at the same offsets plus a
                                // re-registration reason byte at 49.
                                case 11:
                                    {
                                        ResultTextBox.Text += $"\r\n   > ИНН: {ASCII.GetString(data.Skip(15).Take(12).ToArray())}";
                                        ResultTextBox.Text += $"\r\n   > Регистрационный номер ККТ: {ASCII.GetString(data.Skip(27).Take(20).ToArray())}";
                                        ResultTextBox.Text += $"\r\n   > Код налогообложения: {ResponseConvertor.GetTaxation(data[47])}";
                                        ResultTextBox.Text += $"\r\n   > Режим работы: {ResponseConvertor.GetWorkMode(data[48])}";
                                        ResultTextBox.Text += $"\r\n   > Код причины перерегистрации: {ResponseConvertor.GetReRegistrationReason(data[49])}";
                                        break;
                                    }
                                // Type 21 has a 4-byte count at 15 and the date-time of the first
                                // unacknowledged document from 19.
                                case 21:
                                    {
                                        ResultTextBox.Text += $"\r\n   > Кол-во неподтвержденных документов: {UINT32.GetInt(data.Skip(15).Take(4).ToArray())}";
                                        ResultTextBox.Text += $"\r\n   > Дата первого неподтвержденного документа: {DATETIME.GetString(data.Skip(19).ToArray())}";
                                        break;
                                    }
                            }

                            break;
                        }
                    case Command.Command.GET_TICKET_OFD:
                        {
                            ResultTextBox.Text += $"\r\n > Подтверждение от ОФД:";
                            // Layout: 5 date-time bytes, 18 bytes of fiscal sign, and the document
                            // number from 23 to the end.
                            ResultTextBox.Text += $"\r\n   > Дата и время: {DATETIME.GetString(data.Take(5).ToArray())}";
                            // BYTES.GetString output has its spaces removed so the 18 bytes read
                            // as one continuous hex string.
                            ResultTextBox.Text += $"\r\n   > ФПО: {BYTES.GetString(data.Skip(5).Take(18).ToArray()).Replace(" ", string.Empty)}";
                            ResultTextBox.Text += $"\r\n   > Номер документа: {UINT32.GetInt(data.Skip(23).ToArray())}";
                            break;
                        }
                    case Command.Command.GET_DOCUMENTS_COUNT:
                        {
                            ResultTextBox.Text += $"\r\n > Количество неподтверждённых ФД: {UINT32.GetInt(data)}";
                            break;
                        }
                    case Command.Command.GET_SUMMARY:
                        {
                            ResultTextBox.Text += $"\r\n > Дата и время: {DATETIME.GetString(data.Take(5).ToArray())}";
                            ResultTextBox.Text += $"\r\n > ИНН: {ASCII.GetString(data.Skip(5).Take(12).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Регистрационный номер ККТ: {ASCII.GetString(data.Skip(17).Take(20).ToArray())}";
                            ResultTextBox.AppendText($"\r\n > Система налогообложения: {ResponseConvertor.GetTaxation(data[37])}");
                            ResultTextBox.AppendText($"\r\n > Режим работы: {ResponseConvertor.GetWorkMode(data[38])}");
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Skip(39).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(43).ToArray())}";
                            break;
                        }
                    case Command.Command.GET_FISCAL_PARAMETER:
                        {
                            ResultTextBox.Text += $"\r\n > TLV параметра: {BYTES.GetString(data)}";
                            break;
                        }
                    case Command.Command.GET_FISCAL_DOCUMENT_TLV:
                        {
                            // The first two bytes are the document type, looked up in the same
                            // archive table as FIND_FISCAL_DOCUMENT; the rest is the document
                            // length.
                            ResultTextBox.Text += $"\r\n > Тип ФД: {ResponseConvertor.GetCurrentDocumentArchive(UINT32.GetInt(data.Take(2).ToArray()))}";
                            ResultTextBox.Text += $"\r\n > Длина ФД: {UINT32.GetInt(data.Skip(2).ToArray())}";
                            break;
                        }
                    case Command.Command.READ_FISCAL_DOCUMENT_TLV:
                        {
                            // Walks a flat run of TLV records; i is advanced at the bottom of the
                            // body by the header size plus whatever TagLen ends up holding.
                            for (var i = 0; i < data.Length;)
                            {
                                // Each record is a 2-byte tag ID and a 2-byte length, followed by
                                // that many data bytes starting at i + 4.
                                int TagID = (int)UINT32.GetInt(data.Skip(i).Take(2).ToArray());
                                int TagLen = (int)UINT32.GetInt(data.Skip(i + 2).Take(2).ToArray());

                                var TagData = data.Skip(i + 4).Take(TagLen).ToArray();
                                // A tag unknown to TLVList prints nothing but is still stepped
                                // over by its declared length, so the walk stays aligned.
                                var param = TLVList.GetTLVByID(TagID);

                                if (param != null)
                                {
                                    ResultTextBox.Text += $"\r\n > {param.Caption}: ";

                                    if (TagData != null && TagData.Length > 0)
                                    {
                                        switch (param.Type)
                                        {
                                            case Param.Param.STLV:
                                                {
                                                    // Forcing the length to zero makes the loop step
                                                    // only over this 4-byte header, so the next
                                                    // iteration reads the nested records inside the STLV
                                                    // as if they were top-level ones.
                                                    TagLen = 0;
                                                    break;
                                                }
                                            case Param.Param.ASCII12:
                                            case Param.Param.ASCII20:
                                            case Param.Param.ENC866:
                                                {
                                                    ResultTextBox.Text += FenteDor.Type.ASCII.GetString(TagData);
                                                    break;
                                                }
                                            case Param.Param.BYTE:
                                                {
                                                    // A single-byte value is looked up in the
                                                    // parameter's Default table; a value missing from
                                                    // the table prints ??? instead.
                                                    if (!param.Default.TryGetValue(TagData[0], out string def))
                                                    {
                                                        def = $"???";
                                                    }

                                                    ResultTextBox.Text += def.ToLower();
                                                    break;
                                                }
                                            case Param.Param.DATETIME:
                                                {
                                                    ResultTextBox.Text += FenteDor.Type.DATETIME.GetString(TagData);
                                                    break;
                                                }
                                            case Param.Param.DATE:
                                                {
                                                    ResultTextBox.Text += FenteDor.Type.DATE.GetString(TagData);
                                                    break;
                                                }
                                            case Param.Param.UNIXTIME:
                                                {
                                                    ResultTextBox.Text += FenteDor.Type.UNIXTIME.GetString(TagData);
                                                    break;
                                                }
                                            case Param.Param.UINT16:
                                            case Param.Param.UINT32:
                                            case Param.Param.UINT40:
                                                {
                                                    // All three integer widths go through UINT32.GetInt
                                                    // on however many bytes the tag carries.
                                                    ResultTextBox.Text += FenteDor.Type.UINT32.GetInt(TagData);
                                                    break;
                                                }
                                            case Param.Param.FLOAT:
                                                {
                                                    ResultTextBox.Text += FenteDor.Type.FLOAT.GetFloat(TagData);
                                                    break;
                                                }
                                            case Param.Param.BYTEARRAY:
                                                {
                                                    // Tag 1077 drops its first two bytes and reads the
                                                    // rest with GetIntBE; tag 1078 is shown as hex
                                                    // without spaces; any other byte array is treated as
                                                    // an enumeration keyed by its first byte.
                                                    if (param.ID == 1077)
                                                    {
                                                        ResultTextBox.Text += FenteDor.Type.UINT32.GetIntBE(TagData.Skip(2).ToArray());
                                                    }
                                                    else if (param.ID == 1078)
                                                    {
                                                        ResultTextBox.Text += (FenteDor.Type.BYTES.GetString(TagData).Replace(" ", string.Empty));
                                                    }
                                                    else
                                                    {
                                                        // Default is keyed by int, while GetEnumResult takes
                                                        // byte keys, so the keys are narrowed one by one; a
                                                        // key above 255 would be truncated and could clash
                                                        // with another.
                                                        var dict = new Dictionary<byte, string>();

                                                        foreach (var ld in param.Default)
                                                        {
                                                            dict.Add((byte)ld.Key, ld.Value);
                                                        }

                                                        ResultTextBox.Text += ResponseConvertor.GetEnumResult(TagData[0], dict);
                                                    }

                                                    break;
                                                }
                                            case Param.Param.MONEY:
                                                {
                                                    // Money is shown with exactly two decimals, e.g.
                                                    // 12.5 prints as 12.50.
                                                    ResultTextBox.Text += FenteDor.Type.MONEY.GetFloat(TagData).ToString("F2");


                                                    break;
                                                }
                                            default:
                                                {
                                                    ResultTextBox.Text += ("?????");
                                                    break;
                                                }
                                        }
                                    }
                                }

                                // Moves to the next record: 4 header bytes plus the data length,
                                // or only the header for an STLV.
                                i += TagLen + 4;
                            }
                            break;
                        }
                    case Command.Command.GET_PRINTER_STATE:
                        {
                            ResultTextBox.Text += $"\r\n > Состояние принтера: { ResponseConvertor.GetPrinterStatus(data[0])}";
                            break;
                        }
                    // These commands succeed with no payload fields, so only a fixed note is
                    // printed when they return any data.
                    case Command.Command.CANCEL_DOCUMENT:
                    case Command.Command.TRANSFER_DOCUMENT_DATA:
                    case Command.Command.BEGIN_REGISTRATION:
                    case Command.Command.BEGIN_CLOSING:
                    case Command.Command.PRINT_LINE:
                    case Command.Command.CUT_PAPER:
                        {
                            ResultTextBox.Text += $"\r\n > У данной команды нет возвращаемых параметров.";
                            break;
                        }
                    case Command.Command.COMMIT_CALCULATION_REPORT:
                        {
                            // Three 4-byte fields at 0, 4 and 8, then the date of the first
                            // unacknowledged document from 12 to the end.
                            ResultTextBox.Text += $"\r\n > Номер ФД: {UINT32.GetInt(data.Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Фискальный признак: {UINT32.GetInt(data.Skip(4).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Кол-во неподтвержденных документов: {UINT32.GetInt(data.Skip(8).Take(4).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Дата первого неподтвержденного документа: {DATE.GetString(data.Skip(12).ToArray())}";
                            break;
                        }
                    case Command.Command.GET_FIRMWARE_SIZE:
                        {
                            ResultTextBox.Text += $"\r\n > Размер прошивки (байт):{UINT32.GetInt(data)}";
                            break;
                        }
                    case Command.Command.GET_FIRMWARE_BLOCK:
                        {
                            ResultTextBox.Text += $"\r\n > Команда выполнена успешно";
                            break;
                        }
                    case Command.Command.GET_MONEY_IN_CASH:
                        {
                            // Two 5-byte sums in kopecks: cash at 0 to 4 and electronic at 5 to 9.
                            ResultTextBox.Text += $"\r\n > Сумма наличных(коп): {UINT32.GetInt(data.Take(5).ToArray())}";
                            ResultTextBox.Text += $"\r\n > Сумма электронных(коп): {UINT32.GetInt(data.Skip(5).Take(5).ToArray())}";
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Appends a frame to the protocol box as hex, marking direction with a prefix and
        /// underlining the bytes between the header and the last two bytes.
        /// </summary>
        private void WriteProtocol(byte[] data, bool received = false)
        {
            // Sixteen bytes per line; a 20-byte frame makes two lines, 16 bytes and then 4.
            int b_in_line = 16;
            // Two fonts serve the whole frame instead of a new one per byte.
            Font underlineFont = new Font(ProtocolTextBox.Font, FontStyle.Underline);
            Font regularFont = new Font(ProtocolTextBox.Font, FontStyle.Regular);

            for (int i = 0; i < data.Length; i++)
            {
                // Each new line after the first starts with a line break and a direction prefix,
                // "> " for sent and "< " for received.
                if (i % b_in_line == 0)
                {
                    if (i > 0)
                    {
                        ProtocolTextBox.AppendText("\r\n");
                    }

                    if (received)
                    {
                        ProtocolTextBox.AppendText("< ");
                    }
                    else
                    {
                        ProtocolTextBox.AppendText("> ");
                    }
                }

                // Bytes from index 4 up to the third from the end are underlined; in a 10-byte
                // frame that is indices 4 to 7, leaving the 4 header bytes and the final 2 plain.
                if (i >= 4 && i < data.Length - 2)
                {
                    ProtocolTextBox.SelectionFont = underlineFont;
                }
                else
                {
                    ProtocolTextBox.SelectionFont = regularFont;
                }

                // SelectionFont was set just before, so this appended text takes that font; each
                // byte is two upper-case hex digits and a space.
                ProtocolTextBox.AppendText($"{data[i].ToString("X2")} ");
            }

            // A blank line keeps the request and the reply apart when both are logged one after
            // the other.
            ProtocolTextBox.AppendText("\r\n\r\n");
        }

        /// <summary>
        /// Shows the saved port and speed in the status bar; it must be called again whenever those
        /// settings change.
        /// </summary>
        private void DrawPortSettings()
        {
            ToolStripStatusLabel.Text = $"Активный порт: {Settings.Default.ComPort} ({Settings.Default.BaudRate})";
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Offers the ports present right now and the fixed baud list; the dialog is modal and
        /// owned by this form.
        /// </summary>
        private void ConnectionSettings_Click(object sender, EventArgs e)
        {
            var comNames = SerialPort.GetPortNames();

            var settingsForm = new ConnectionSettingsForm(comNames, baudRates);

            DialogResult dr = settingsForm.ShowDialog(this);

            if (dr == DialogResult.OK)
            {
                // Settings are saved and the status bar redrawn only on OK; cancelling leaves the
                // saved port unchanged.
                Settings.Default.Save();

                DrawPortSettings();
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows a fixed description of the program in a plain message box.
            MessageBox.Show("Приложение для тестирования функций ККТ Терминал-ФА", "О программе", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Asks before closing; this runs for every close, including the Exit menu item, since
        /// Close raises FormClosing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var dr = MessageBox.Show("Вы действительно хотите выйти?", "Закрыть программу?", MessageBoxButtons.YesNo);

            if (dr == DialogResult.No)
            {
                e.Cancel = true;
                // Cancelling leaves the form open, and Activate brings it back to the front after
                // the message box.
                Activate();
            }
        }

        /// <summary>
        /// Adds a caption 20 px high at Location and moves Location down by that much, so the next
        /// control starts right under it.
        /// </summary>
        private void AddLabelControl(string caption, ref Point Location)
        {
            var lbl = new Label();
            lbl.Text = caption;
            lbl.Width = controlsWidth;

            lbl.Height = 20;
            lbl.Location = Location;

            Location.Y += 20;

            // The label is registered with only its type; GetCommandData's switch has no LABEL
            // case, so it contributes no value bytes.
            paramsControl.Add(new ControlItem(Param.Param.LABEL, lbl));

            ParamPanel.Controls.Add(lbl);
        }

        /// <summary>
        /// Caption plus a text box, 50 px of height in all; GetCommandData writes the text through
        /// ASCII.GetBytes with a fixed length of 12.
        /// </summary>
        private void AddStringControl12(string caption, string deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var txt = new TextBox();
            txt.Text = deflt;
            txt.Width = controlsWidth;

            txt.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(txt);

            paramsControl.Add(new ControlItem(Param.Param.ASCII12, txt, tlvCode, parentID));
        }

        /// <summary>
        /// Same layout as the 12-byte field, but GetCommandData writes it with a fixed length of
        /// 20.
        /// </summary>
        private void AddStringControl20(string caption, string deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var txt = new TextBox();
            txt.Text = deflt;
            txt.Width = controlsWidth;

            txt.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(txt);

            paramsControl.Add(new ControlItem(Param.Param.ASCII20, txt, tlvCode, parentID));
        }

        /// <summary>
        /// Single- and multi-line fields are both registered as ENC866, so they serialize the same
        /// way; only the box size and the 128-character limit on multi-line differ.
        /// </summary>
        private void AddStringControl(string caption, string deflt, int? tlvCode, int? parentID, ref Point Location, bool multiline = false)
        {
            AddLabelControl(caption, ref Location);

            var txt = new TextBox();
            txt.Multiline = multiline;
            if (multiline)
            {
                txt.Height = 150;
                txt.ScrollBars = ScrollBars.Both;
                txt.MaxLength = 128;
            }
            txt.Text = deflt;
            txt.Width = controlsWidth;

            txt.Location = Location;

            // Moves down by the box's real height plus 7 px; a multi-line box takes 157 px.
            Location.Y += txt.Height + 7;

            ParamPanel.Controls.Add(txt);

            paramsControl.Add(new ControlItem(Param.Param.ENC866, txt, tlvCode, parentID));
        }

        /// <summary>
        /// Three decimal places, never negative; GetCommandData passes the decimal value to
        /// FLOAT.GetBytes.
        /// </summary>
        private void AddFloatControl(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();
            num.DecimalPlaces = 3;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(0.01);
            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.FLOAT, num, tlvCode, parentID));
        }

        /// <summary>
        /// Two decimal places in steps of 0.01; serialized by MONEY.GetBytes.
        /// </summary>
        private void AddMoneyControl(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();
            num.DecimalPlaces = 2;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(0.01);
            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.MONEY, num, tlvCode, parentID));
        }

        /// <summary>
        /// Same input as the money control, but registered as MONEY5 so GetCommandData uses
        /// MONEY.GetBytes5 instead.
        /// </summary>
        private void AddMoney5Control(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();
            num.DecimalPlaces = 2;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(0.01);
            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.MONEY5, num, tlvCode, parentID));
        }

        /// <summary>
        /// Whole numbers from zero; GetCommandData casts the value to int before UINT16.GetBytes.
        /// </summary>
        private void AddNumberControl16(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();

            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.DecimalPlaces = 0;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(1);
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.UINT16, num, tlvCode, parentID));
        }

        /// <summary>
        /// GetCommandData casts this value to byte, so only values up to 255 keep their meaning.
        /// </summary>
        private void AddNumberControl8(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();

            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.DecimalPlaces = 0;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(1);
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.UINT8, num, tlvCode, parentID));
        }

        /// <summary>
        /// GetCommandData casts this value to int, so the accepted range is bounded by int, not by
        /// the control's maximum.
        /// </summary>
        private void AddNumberControl32(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();

            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.DecimalPlaces = 0;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(1);
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.UINT32, num, tlvCode, parentID));
        }

        /// <summary>
        /// GetCommandData casts this value to ulong before UINT40.GetBytes.
        /// </summary>
        private void AddNumberControl40(string caption, decimal deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var num = new NumericUpDown();

            num.Minimum = new decimal(0);
            num.Maximum = decimal.MaxValue;
            num.DecimalPlaces = 0;
            num.ThousandsSeparator = true;
            num.Increment = new decimal(1);
            num.Value = deflt;
            num.Width = controlsWidth;

            num.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(num);
            paramsControl.Add(new ControlItem(Param.Param.UINT40, num, tlvCode, parentID));
        }

        /// <summary>
        /// The default is parsed with Convert.ToDateTime under the current culture; a string it
        /// cannot parse throws, and the double-click handler shows the message.
        /// </summary>
        private void AddDateTimeControl(string caption, string deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "dd.MM.yyyy HH:mm";
            picker.ShowUpDown = true;
            picker.Value = Convert.ToDateTime(deflt);
            picker.Width = controlsWidth;
            picker.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(picker);
            paramsControl.Add(new ControlItem(Param.Param.DATETIME, picker, tlvCode, parentID));
        }

        /// <summary>
        /// Date-only picker; the chosen date is serialized by UNIXTIME.GetBytes.
        /// </summary>
        private void AddUnixTimeControl(string caption, string deflt, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "dd.MM.yyyy";
            picker.ShowUpDown = true;
            picker.Value = Convert.ToDateTime(deflt);
            picker.Width = controlsWidth;
            picker.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(picker);
            paramsControl.Add(new ControlItem(Param.Param.UNIXTIME, picker, tlvCode, parentID));
        }

        /// <summary>
        /// Fills a drop-down list from the dictionary and preselects the entry enumerated first;
        /// GetDefaultValues relies on this by putting the device's value first.
        /// </summary>
        private void AddComboBoxControl(string caption, Dictionary<int, string> dict, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var cmbx = new ComboBox();
            var isDefault = false;

            foreach (var item in dict)
            {
                ComboboxItem comboItem = new ComboboxItem();

                comboItem.Text = item.Value;
                comboItem.Value = item.Key;

                cmbx.Items.Add(comboItem);

                if (!isDefault)
                {
                    cmbx.SelectedItem = comboItem;
                    isDefault = true;
                }
            }

            // DropDownList allows only listed entries, so SelectedItem is always one of the
            // ComboboxItem objects added above once the list is non-empty.
            cmbx.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbx.Width = controlsWidth;

            cmbx.Location = Location;

            Location.Y += 30;

            ParamPanel.Controls.Add(cmbx);

            paramsControl.Add(new ControlItem(Param.Param.BYTE, cmbx, tlvCode, parentID));
        }

        /// <summary>
        /// Binds the dictionary through a BindingSource, so each item is a KeyValuePair&lt;int,
        /// string&gt;; that is why other methods cast items to that type and treat keys as bits.
        /// </summary>
        private void AddCheckBoxControl(string caption, Dictionary<int, string> dict, int? tlvCode, int? parentID, ref Point Location)
        {
            AddLabelControl(caption, ref Location);

            var checkedList = new CheckedListBox();

            checkedList.DataSource = new BindingSource(dict, null);
            // Twenty pixels per entry, so a 4-entry list takes 80 px and Location moves down by
            // the same amount.
            checkedList.Height = 20 * dict.Count;
            checkedList.DisplayMember = "Value";
            checkedList.ValueMember = "Key";

            checkedList.Location = Location;
            checkedList.Width = controlsWidth;

            Location.Y += checkedList.Height;

            ParamPanel.Controls.Add(checkedList);
            paramsControl.Add(new ControlItem(Param.Param.BYTEARRAY, checkedList, tlvCode, parentID));
        }

        /// <summary>
        /// Registers an STLV without any visible control: one entry in paramsControl for the header
        /// and one STLV record keyed by the parameter ID, both added together to keep the two lists
        /// in step.
        /// </summary>
        private void AddSTLVControl(ParamItem param, int? parentID)
        {
            paramsControl.Add(new ControlItem(Param.Param.STLV, null, param.TLVCode, parentID));
            stlvList.Add(new STLV(param.ID, null, parentID));
        }

        /// <summary>
        /// Enables or disables text inputs from the DHCP drop-down on the network settings form.
        /// </summary>
        private void DHCP_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cmbx_dhcp = (ComboBox)sender;
            var selectedDhcpItem = (ComboboxItem)cmbx_dhcp.SelectedItem;

            // Value 1 counts as dynamic; then every ENC866 field on the form is disabled, any
            // other value enables them all.
            var isDynamicDHCP = selectedDhcpItem.ToInt() == 1;

            foreach (var control in paramsControl)
            {
                if (control.Param == Param.Param.ENC866)
                {
                    control.Control.Enabled = !isDynamicDHCP;
                }
            }
        }

        /// <summary>
        /// Метод отрисовывает контролы для ввода параметров команды
        /// </summary>
        /// <param name="prams"></param>
        private void DrawParams(ParamItem[] prams)
        {
            // Clears the previous output and disables ExecButton until the new controls are in
            // place.
            ResultTextBox.Clear();
            ProtocolTextBox.Clear();

            ExecButton.Enabled = false;
            Point Location = new Point(5, 5);

            // Disposing a control also removes it from ParamPanel; STLV entries have no control to
            // dispose, and ExecButton is never in this list, so it stays.
            foreach (var control in paramsControl)
            {
                if (control.Control != null)
                    control.Control.Dispose();
            }

            //чистим панельку
            ParamPanel.AutoScroll = false;
            // Resets the panel's scroll state so the new set of controls starts without a leftover
            // horizontal scroll.
            ParamPanel.HorizontalScroll.Maximum = 0;
            ParamPanel.HorizontalScroll.Visible = false;
            ParamPanel.AutoScroll = true;

            paramsControl.Clear();

            // Location starts at (5, 5) and comes back below the last control drawn.
            AddControls(prams, ref Location);

            // ExecButton is placed right under the last control, so it moves down as parameters
            // are added.
            ExecButton.Location = Location;

            // Commands of the three settings groups show the button as Save instead of Execute.
            if (currentCommand.Group == Group.Group.SETTINGS ||
                currentCommand.Group == Group.Group.SETTINGS_DATETIME ||
                currentCommand.Group == Group.Group.SETTINGS_PRINT)
            {
                if (currentCommand.CmdType == Command.Command.SET_NETWORK_SETTINGS)
                {
                    // The network settings command must have a control with TLV code 30001 that is
                    // a ComboBox; without it the cast or the following access throws.
                    var DHCPTLVControl = paramsControl.FirstOrDefault(tlv => tlv.TLVCode == 30001);
                    var dhcpCmbx = (ComboBox)DHCPTLVControl.Control;

                    dhcpCmbx.SelectedIndexChanged += DHCP_SelectedIndexChanged;
                    // Calling the handler once applies the device-supplied DHCP mode to the fields
                    // before the user changes anything.
                    DHCP_SelectedIndexChanged(dhcpCmbx, null);
                }

                ExecButton.Text = "Сохранить";
            }
            else
            {
                ExecButton.Text = "Выполнить";
            }

            ExecButton.Enabled = true;
        }

        /// <summary>
        /// Draws one control per parameter in order, recursing into STLV children and passing the
        /// STLV's ID as their parent, so paramsControl ends up in the same nested order that
        /// GetCommandData writes.
        /// </summary>
        private void AddControls(ParamItem[] prams, ref Point location, int? parentID = null)
        {
            if (prams != null)
            {
                foreach (var param in prams)
                {
                    switch (param.Type)
                    {
                        case Param.Param.FLOAT:
                            // Scalar types take their default from Default[0], so each such
                            // parameter needs an entry with key 0.
                            AddFloatControl(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.MONEY:
                            AddMoneyControl(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.MONEY5:
                            AddMoney5Control(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.UINT8:
                            AddNumberControl8(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.UINT16:
                            AddNumberControl16(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.UINT32:
                            AddNumberControl32(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.UINT40:
                            AddNumberControl40(param.Caption, Convert.ToDecimal(param.Default[0]), param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.ASCII12:
                            AddStringControl12(param.Caption, param.Default[0], param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.ASCII20:
                            AddStringControl20(param.Caption, param.Default[0], param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.ENC866:
                            AddStringControl(param.Caption, param.Default[0], param.TLVCode, parentID, ref location, false);
                            break;
                        case Param.Param.MULTILINE:
                            AddStringControl(param.Caption, param.Default[0], param.TLVCode, parentID, ref location, true);
                            break;
                        case Param.Param.BYTEARRAY:
                            // Check lists and drop-downs take the whole Default dictionary as
                            // their list of choices.
                            AddCheckBoxControl(param.Caption, param.Default, param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.BYTE:
                            AddComboBoxControl(param.Caption, param.Default, param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.LABEL:
                            AddLabelControl(param.Caption, ref location);
                            break;
                        case Param.Param.DATETIME:
                            AddDateTimeControl(param.Caption, param.Default[0], param.TLVCode, parentID, ref location);
                            break;
                        case Param.Param.UNIXTIME:
                            AddUnixTimeControl(param.Caption, param.Default[0], param.TLVCode, parentID, ref location);
                            break;

                        case Param.Param.STLV:
                            AddSTLVControl(param, parentID);
                            // Children are drawn right after their STLV entry, so in paramsControl
                            // an STLV header always precedes its contents.
                            AddControls(param.Params, ref location, param.ID);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the command tree from the group and command lists for the current user.
        /// </summary>
        private void DrawTree()
        {
            CmdTreeView.Nodes.Clear();

            foreach (var grp in GroupList.All())
            {
                // Groups for UserType.ALL are shown to everyone. Any other group is shown only to
                // its own user type.
                if (currentUser == grp.User || grp.User == UserType.ALL)
                {
                    var tv_grp = new TreeNode(grp.Name);
                    tv_grp.ImageIndex = 1;

                    // Each command node is nested under its group node; groups with no commands
                    // still appear as empty nodes.
                    foreach (var cmd in CommandList.FromGroup(grp.ID))
                    {
                        // A command whose type byte is 5 shows as "[0x05] name"; Tag holds the
                        // command ID that the double-click handler looks up.
                        var tv_cmd = new TreeNode()
                        {
                            Text = $"[0x{ ((byte)cmd.CmdType).ToString("X2") }] {cmd.Name}",
                            Tag = cmd.ID
                        };

                        tv_cmd.ImageIndex = 2;

                        tv_grp.Nodes.Add(tv_cmd);
                    }

                    CmdTreeView.Nodes.Add(tv_grp);
                }
            }

            // Every group is shown expanded.
            CmdTreeView.ExpandAll();
        }

        #endregion


        /// <summary>
        /// Клик по дереву комманд, отрисовка параметров
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any failure while loading, reading from the device or drawing is shown in a message
            // box and leaves the previous state as far as it got.
            try
            {
                // Nodes with children are groups; double-clicking them does nothing.
                if (e.Node.Nodes != null && e.Node.Nodes.Count > 0)
                {
                    return;
                }

                // Tag holds cmd.ID set in DrawTree; it is passed to CommandList.ByNumber.
                var selected_command = CommandList.ByNumber((int)e.Node.Tag);

                currentCommand = selected_command;

                CmdLabel.Text = $"[0x{ ((byte)selected_command.CmdType).ToString("X2") }] {selected_command.Name}";

                // Before a SET command is drawn, its matching GET command is sent so the inputs
                // start from the device's current values.
                switch (selected_command.CmdType)
                {
                    case Command.Command.SET_TIME_SETTINGS:
                        selected_command.Params = GetDefaultValues(Command.Command.GET_TIME_SETTINGS, selected_command.Params);
                        break;
                    case Command.Command.SET_PRINT_SETTINGS:
                        selected_command.Params = GetDefaultValues(Command.Command.GET_PRINT_SETTINGS, selected_command.Params);
                        break;
                    case Command.Command.SET_TAX_SETTINGS:
                        selected_command.Params = GetDefaultValues(Command.Command.GET_TAX_SETTINGS, selected_command.Params);
                        break;
                    case Command.Command.SET_AUTOMAT_SETTINGS:
                        selected_command.Params = GetDefaultValues(Command.Command.GET_AUTOMAT_SETTINGS, selected_command.Params);
                        break;
                    case Command.Command.SET_NETWORK_SETTINGS:
                        selected_command.Params = GetDefaultValues(Command.Command.GET_NETWORK_SETTINGS, selected_command.Params);
                        break;
                    case Command.Command.SET_OFD_SETTINGS:
                        selected_command.Params = GetDefaultValues(Command.Command.GET_OFD_SETTINGS, selected_command.Params);
                        break;
                    case Command.Command.GET_TIME_SETTINGS:
                    case Command.Command.GET_NETWORK_SETTINGS:
                    case Command.Command.GET_OFD_SETTINGS:
                    case Command.Command.GET_TAX_SETTINGS:
                        //не нужно читать дефолтные
                        break;
                }

                // A fresh list is needed before DrawParams, because AddSTLVControl appends to it
                // and GetCommandData pairs it with paramsControl by order.
                stlvList = new List<STLV>();

                DrawParams(selected_command.Params);

                // Registration data is read from the device only once while the cache is not
                // loaded, then copied into the drawn fields.
                if (selected_command.CmdType == Command.Command.TRANSFER_REGISTRATION_DATA)
                {
                    if (!RegistrationCache.Instance.WasLoaded)
                    {
                        // Byte 4 of the reply is the status byte; only a zero status is parsed
                        // into the cache.
                        var answ = SerialPortSendCommand(new CommandGenerator().GetCommand((byte)Command.Command.GET_FULL_REGISTER_PARAMS));

                        if (answ[4] == 0)
                        {
                            RegistrationCache.Instance.ParseFromDevice(answ);
                        }
                    }

                    // The cache is applied even when the fetch failed, so the fields then take
                    // whatever the cache holds.
                    ApplyParamsForRegistrationData(RegistrationCache.Instance);
                }

                //загрузка параметров для перерегистрации
                if (selected_command.ID == 13)
                {
                    if (!RegistrationCache.Instance.WasLoaded)
                    {
                        var answ = SerialPortSendCommand(new CommandGenerator().GetCommand((byte)Command.Command.GET_FULL_REGISTER_PARAMS));

                        if (answ[4] == 0)
                        {
                            RegistrationCache.Instance.ParseFromDevice(answ);
                        }
                    }

                    ApplyParamsForReRegister(RegistrationCache.Instance);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ой! Ошибка.", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Sends a GET settings command and stores each returned tag value as the Default of the
        /// parameter with the same TLV code, so DrawParams shows device values.
        /// </summary>
        private ParamItem[] GetDefaultValues(Command.Command getCommand, ParamItem[] prams)
        {
            ResultTextBox.Text = "Чтение настроек...";

            var answ = SerialPortSendCommand(new CommandGenerator().GetCommand((byte)getCommand));

            // Bytes 2 and 3 of the reply hold the length, read with GetIntBE, while tags below are
            // read with GetInt.
            int len = (int)UINT32.GetIntBE(answ.Skip(2).Take(2).ToArray()); //2 - длина

            // Records start at 5, after the 4-byte header and the status byte; the bound compares
            // this index with len.
            for (var i = 5; i < len;)
            {
                int TagID = (int)UINT32.GetInt(answ.Skip(i).Take(2).ToArray());
                int TagLen = (int)UINT32.GetInt(answ.Skip(i + 2).Take(2).ToArray());
                byte[] TagData = answ.Skip(i + 4).Take(TagLen).ToArray();

                // Only the top-level parameters are searched, not STLV children, and every
                // parameter with a matching code gets the value.
                foreach (var prm in prams)
                {
                    if (prm.TLVCode == TagID)
                    {
                        switch (prm.Type)
                        {
                            case Param.Param.ASCII12:
                            case Param.Param.ASCII20:
                            case Param.Param.ENC866:
                                prm.Default = new Dictionary<int, string>() { { 0, ASCII.GetString(TagData) } };
                                break;

                            case Param.Param.BYTE:
                                // The device's key is put first and the others follow, so
                                // AddComboBoxControl preselects it; a device value not present in
                                // Default throws here.
                                var deviceKey = TagData[0];

                                var newDict = new Dictionary<int, string>();
                                newDict.Add(deviceKey, prm.Default[deviceKey]);

                                foreach (var item in prm.Default)
                                {
                                    if (item.Key != deviceKey)
                                    {
                                        newDict.Add(item.Key, item.Value);
                                    }
                                }

                                prm.Default = newDict;
                                break;

                            case Param.Param.DATETIME:
                                // The value is stored as DateTime.ToString and later parsed back
                                // by Convert.ToDateTime in the same culture.
                                prm.Default = new Dictionary<int, string>() { { 0, FenteDor.Type.DATETIME.GetDateTime(TagData).ToString() } };
                                break;
                            case Param.Param.UNIXTIME:
                                prm.Default = new Dictionary<int, string>() { { 0, FenteDor.Type.UNIXTIME.GetDate(TagData).ToString() } };
                                break;
                            case Param.Param.UINT16:
                            case Param.Param.UINT32:
                            case Param.Param.UINT40:
                                prm.Default = new Dictionary<int, string>() { { 0, UINT32.GetInt(TagData).ToString() } };
                                break;
                            // Any other type keeps the raw tag data as an ASCII string in
                            // Default[0].
                            default:
                                prm.Default = new Dictionary<int, string>() { { 0, ASCII.GetString(TagData) } };
                                break;
                        }
                    }
                }

                // Steps by the bytes actually taken, so a record cut short at the end of the reply
                // ends the walk.
                i += TagData.Length + 4;
            }

            ResultTextBox.Text = "Настройки считаны успешно...";

            return prams;
        }

        /// <summary>
        /// Returns the control of the last entry with this TLV code, or null when none exists or
        /// the entry has no control.
        /// </summary>
        private Control GetControlByTLVCode(int tlv)
        {
            var control = paramsControl.LastOrDefault(p => p.TLVCode == tlv);

            if (control != null)
                return control.Control;

            return null;
        }
        /// <summary>
        /// применение полей кэша регистрации
        /// </summary>
        /// <param name="cache"></param>
        private void ApplyParamsForRegistrationData(RegistrationCache cache)
        {
            // Copies cached registration values into the fields by TLV code; each one found is
            // cast to TextBox, so the command must use text inputs for these codes.
            var org_name_control = GetControlByTLVCode(1048);
            if (org_name_control != null)
            {
                ((TextBox)org_name_control).Text = cache.OrgName;
            }

            var org_adrr_control = GetControlByTLVCode(1009);
            if (org_adrr_control != null)
            {
                ((TextBox)org_adrr_control).Text = cache.OrgAddress;
            }

            var org_place_control = GetControlByTLVCode(1187);
            if (org_place_control != null)
            {
                ((TextBox)org_place_control).Text = cache.OrgPlace;
            }

            var ofd_inn_control = GetControlByTLVCode(1017);
            if (ofd_inn_control != null)
            {
                ((TextBox)ofd_inn_control).Text = cache.OfdINN;
            }

            var ofd_name_control = GetControlByTLVCode(1046);
            if (ofd_name_control != null)
            {
                ((TextBox)ofd_name_control).Text = cache.OfdName;
            }

            var automat_number_control = GetControlByTLVCode(1036);
            if (automat_number_control != null)
            {
                ((TextBox)automat_number_control).Text = cache.Automat;
            }

            var sender_email_control = GetControlByTLVCode(1117);
            if (sender_email_control != null)
            {
                ((TextBox)sender_email_control).Text = cache.SenderMail;
            }

            {
                // A check box is ticked when all bits of its key are set in the cached mask; key 4
                // with mask 6 is ticked, key 1 with mask 6 is not, and a key of 0 is always
                // ticked.
                var agent_control = GetControlByTLVCode(1057);
                if (agent_control != null)
                {
                    var checkedList = (CheckedListBox)agent_control;
                    var cachedMask = cache.Agent;

                    for (var i = 0; i < checkedList.Items.Count; i++)
                    {
                        var currentItem = (KeyValuePair<int, string>)checkedList.Items[i];

                        if ((currentItem.Key & cachedMask) == currentItem.Key)
                        {
                            checkedList.SetItemChecked(i, true);
                        }
                    }
                }
            }

            {
                // Same bit rule for the work-mode list, found by code 9999.
                var workModeControl = GetControlByTLVCode(9999);
                if (workModeControl != null)
                {
                    var checkedList = (CheckedListBox)workModeControl;
                    var cachedMask = cache.WorkMode;

                    for (var i = 0; i < checkedList.Items.Count; i++)
                    {
                        var currentItem = (KeyValuePair<int, string>)checkedList.Items[i];

                        if ((currentItem.Key & cachedMask) == currentItem.Key)
                        {
                            checkedList.SetItemChecked(i, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// применение полей кэша регистрации
        /// </summary>
        /// <param name="cache"></param>
        private void ApplyParamsForReRegister(RegistrationCache cache)
        {
            // Picks the last 12-character field, the last 20-character field and the last check
            // list regardless of their TLV codes.
            var inn_control = paramsControl.LastOrDefault(p => p.Param == Param.Param.ASCII12);
            if (inn_control != null &&
                inn_control.Control != null)
            {
                ((TextBox)inn_control.Control).Text = cache.OrgINN;
                // Disabled fields still serialize, since GetCommandData reads Text without looking
                // at Enabled.
                inn_control.Control.Enabled = false;
            }

            var rnm_control = paramsControl.LastOrDefault(p => p.Param == Param.Param.ASCII20);
            if (rnm_control != null &&
                rnm_control.Control != null)
            {
                ((TextBox)rnm_control.Control).Text = cache.RNM;
                rnm_control.Control.Enabled = false;
            }

            {
                // Ticks tax-mode boxes by the same bit rule, applied to the last check list.
                var tax_control = paramsControl.LastOrDefault(p => p.Param == Param.Param.BYTEARRAY);
                if (tax_control != null &&
                    tax_control.Control != null)
                {
                    var checkedList = (CheckedListBox)tax_control.Control;
                    var cachedMask = cache.TaxMode;

                    for (var i = 0; i < checkedList.Items.Count; i++)
                    {
                        var currentItem = (KeyValuePair<int, string>)checkedList.Items[i];

                        if ((currentItem.Key & cachedMask) == currentItem.Key)
                        {
                            checkedList.SetItemChecked(i, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// проверка соблюдения условий в параметре - РАБОЧИЕ РЕЖИМЫ
        /// </summary>
        /// <returns></returns>
        private bool CheckRegistrationWorkMode()
        {
            // Returns false when the work-mode list is missing or the cast fails, which also
            // blocks sending the registration.
            try
            {
                var regWorkModeControl = paramsControl.LastOrDefault(p => p.TLVCode == 9999);
                if (regWorkModeControl == null)
                {
                    return false;
                }
                var workModeList = (CheckedListBox)regWorkModeControl.Control;
                var workModeMask = 0;

                // Keys are distinct bits, so adding the ticked keys builds the mask; ticking keys
                // 1 and 2 gives 3.
                foreach (KeyValuePair<int, string> itemChecked in workModeList.CheckedItems)
                {
                    workModeMask += itemChecked.Key;
                }

                //если автономный режим
                if ((workModeMask & 3) == 3)
                {
                    //и шифрование - вернём фолс (нельзя применять оба значения)
                    return false;
                }

                // Any mask without both low bits passes, including an empty one.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// проверка соблюдения условий в параметре - ЭЛ.АДРЕС
        /// </summary>
        /// <returns></returns>
        private bool CheckRegistrationEmail()
        {
            // Returns false when the field with code 1117 is missing, so the registration is not
            // sent.
            try
            {
                var regEmailControl = paramsControl.LastOrDefault(p => p.TLVCode == 1117);
                if (regEmailControl == null)
                {
                    return false;
                }
                var email = ((TextBox)regEmailControl.Control).Text;

                //проверяем эл.адрес отправителя чека (с пустым не фильтруем)
                if (string.IsNullOrEmpty(email) || Regex.IsMatch(email, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$"))
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// проверка соблюдения условий в параметрах - передача итогов
        /// </summary>
        /// <returns></returns>
        private bool CheckTotalTransferParams()
        {
            // Validates field 1008, which holds either a phone number or an e-mail; a missing
            // field or a failed cast gives false.
            try
            {
                //используется для телефона/почты
                var totalElectronAdress = paramsControl.LastOrDefault(p => p.TLVCode == 1008);
                if (totalElectronAdress == null)
                {
                    return false;
                }

                var email = ((TextBox)totalElectronAdress.Control).Text;

                // A phone must be a prefix of +7, 7 or 8 followed by exactly 10 digits, e.g.
                // "+70000000000"; otherwise the same e-mail pattern as for registration applies.
                if (string.IsNullOrEmpty(email) || Regex.IsMatch(email, @"^((\+7|7|8)+([0-9]){10})$") ||
                    Regex.IsMatch(email, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$"))
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Возвращает байты параметров команды
        /// </summary>
        /// <returns></returns>
        private byte[] GetCommandData()
        {
            // Serializes paramsControl in order: each value gets a 2-byte code and 2-byte length
            // header when it has a TLV code, and every enclosing STLV's length is raised by the
            // bytes added inside it.
            List<byte> result = new List<byte>();
            // Length positions are worked out anew on each call: a text field before an STLV
            // may have changed its length since the last one.
            stlvList.ForEach(x => x.FirstLengthByte = null);

            foreach (var control in paramsControl)
            {
                List<byte> bytes = new List<byte>();

                switch (control.Param)
                {
                    case Param.Param.STLV:
                        if (control.TLVCode != null)
                        {
                            // Takes the first STLV record not yet placed in this call, which works
                            // because STLV entries appear in the same order in both lists.
                            for (int i = 0; i < stlvList.Count; i++)
                            {
                                if (stlvList[i].FirstLengthByte == null)
                                {
                                    // The header written below starts at the current end, so +2
                                    // skips the tag and points at its length; an STLV written to
                                    // an empty result gets position 2.
                                    stlvList[i].FirstLengthByte = result.Count() + 2;
                                    break;
                                }
                            }
                        }
                        break;

                    case Param.Param.BYTE:
                        var cmbx = (ComboBox)control.Control;
                        var selectedItem = (ComboboxItem)cmbx.SelectedItem;

                        // The selected item's integer is written as one byte.
                        var val = selectedItem.ToInt();

                        bytes.Add((byte)val);
                        break;

                    case Param.Param.BYTEARRAY:
                        // The ticked keys add up to one byte; ticking keys 1 and 4 writes 5.
                        int bit_val = 0;
                        foreach (KeyValuePair<int, string> itemChecked in ((CheckedListBox)control.Control).CheckedItems)
                        {
                            bit_val += itemChecked.Key;
                        }

                        bytes.Add((byte)bit_val);
                        break;

                    case Param.Param.UINT8:
                        bytes.AddRange(UINT8.GetBytes((byte)((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.UINT16:
                        bytes.AddRange(UINT16.GetBytes((int)((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.FLOAT:
                        bytes.AddRange(FLOAT.GetBytes(((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.MONEY:
                        bytes.AddRange(MONEY.GetBytes(((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.MONEY5:
                        bytes.AddRange(MONEY.GetBytes5(((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.UINT32:
                        bytes.AddRange(UINT32.GetBytes((int)((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.UINT40:
                        bytes.AddRange(UINT40.GetBytes((ulong)((NumericUpDown)control.Control).Value));
                        break;

                    case Param.Param.ASCII12:
                        // Text is passed with a fixed length of 12 for every value entered.
                        bytes.AddRange(ASCII.GetBytes(((TextBox)control.Control).Text, 12));
                        break;

                    case Param.Param.ASCII20:
                        bytes.AddRange(ASCII.GetBytes(((TextBox)control.Control).Text, 20));
                        break;

                    case Param.Param.ENC866:
                        bytes.AddRange(ENC866.GetBytes(((TextBox)control.Control).Text));
                        break;

                    case Param.Param.DATETIME:
                        bytes.AddRange(DATETIME.GetBytes(((DateTimePicker)control.Control).Value));
                        break;

                    case Param.Param.UNIXTIME:
                        bytes.AddRange(UNIXTIME.GetBytes(((DateTimePicker)control.Control).Value));
                        break;
                }

                // Values with a TLV code get a code and length header; an STLV header is written
                // here with length 0, to be raised by its children.
                if (control.TLVCode != null)
                {
                    result.AddRange(UINT16.GetBytes(control.TLVCode.Value));
                    result.AddRange(UINT16.GetBytes(bytes.Count()));
                }

                result.AddRange(bytes);

                // Walks up from the direct parent STLV to the outermost one, adding this value's
                // size to each length field; an ASCII12 child with code gives 12 + 4 = 16 to every
                // ancestor.
                var parentStlvID = control.ParentStlvID;
                while (parentStlvID != null)
                {
                    var stlv = stlvList.First(x => x.ParamID == parentStlvID);
                    if (stlv == null)
                        break;

                    var current = result.ToArray();
                    var bts = new byte[] { current[stlv.FirstLengthByte.Value], current[stlv.FirstLengthByte.Value + 1] };
                    var old_val = (int)UINT32.GetInt(bts);

                    var new_val = old_val + bytes.Count;

                    // The child's own header counts toward the parent, so a nested STLV adds 4 to
                    // each ancestor even before its children are written.
                    if (control.TLVCode != null)
                        new_val += 4;

                    bts = UINT16.GetBytes(new_val);
                    current[stlv.FirstLengthByte.Value] = bts[0];
                    current[stlv.FirstLengthByte.Value + 1] = bts[1];

                    result = current.ToList();
                    // Moves to the next enclosing STLV; the loop ends when a record has no parent.
                    parentStlvID = stlv.ParentID;
                }

            }
            return result.ToArray();
        }

        /// <summary>
        /// Validates the inputs for some commands, builds and sends the request, logs both frames
        /// and decodes the reply; every failure ends as text in the result box.
        /// </summary>
        private void ExecButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while the exchange blocks the UI thread, and finally
                // enables it again.
                UiElementsUtility.setButtonEnabled(ExecButton, false);
                ProtocolTextBox.Clear();
                ResultTextBox.Clear();

                if (currentCommand != null)
                {
                    // The registration checks below look controls up by fixed codes, so they run
                    // only when the command has exactly 10 top-level parameters.
                    var testRegistrationParamSize = 10;
                    if (currentCommand.CmdType == Command.Command.TRANSFER_REGISTRATION_DATA)
                    {
                        if (currentCommand.Params.Length != testRegistrationParamSize)
                        {
                            //скорее всего сломался код обработки--если команда регистрации вышла на новое кол-во параметров
                            System.Windows.Forms.MessageBox.Show("некорректная структура параметров команды", "Регистрация ККТ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!this.CheckRegistrationWorkMode())
                        {
                            System.Windows.Forms.MessageBox.Show("Одновременное применение флагов \"Шифрование\" и \"Автономный\" режим недопустимо",
                                "Регистрация ККТ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!this.CheckRegistrationEmail())
                        {
                            System.Windows.Forms.MessageBox.Show("Неферный формат эл.адреса отправителя", "Регистрация ККТ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    // The receipt total check expects exactly 7 top-level parameters.
                    var testTransferTotalParamSize = 7;
                    if (currentCommand.CmdType == Command.Command.TRANSFER_RECEIPT_TOTAL)
                    {
                        if (currentCommand.Params.Length != testTransferTotalParamSize)
                        {
                            //скорее всего сломался код обработки--если команда передачи итогов вышла на новое кол-во параметров
                            System.Windows.Forms.MessageBox.Show("некорректная структура параметров команды", "Данные оплаты ККТ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!this.CheckTotalTransferParams())
                        {
                            System.Windows.Forms.MessageBox.Show("Неверный формат Электронного адреса(телефона) покупателя", "Данные оплаты ККТ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    var data = GetCommandData();

                    byte[] request;

                    // Settings commands carry an extra SetID that the generator puts into the
                    // frame; every other command is built from its type and the data alone.
                    if (!(currentCommand is CommandSettingsItem settingsCommand))
                    {
                        request = new CommandGenerator().GetCommand((byte)currentCommand.CmdType, data);
                    }
                    else
                    {
                        request = new CommandGenerator().GetSettingsCommand((byte)settingsCommand.CmdType, (byte)settingsCommand.SetID, data);
                    }

                    // The request is logged before sending, so it stays visible even when the
                    // exchange fails.
                    WriteProtocol(request);

                    byte[] responseBytes = SerialPortSendCommand(request);

                    if (responseBytes != null)
                    {
                        WriteProtocol(responseBytes, true);
                    }

                    // A frame rejected by ResponseIsValid is reported with the same timeout
                    // message as a read timeout.
                    if (CommandCRC.ResponseIsValid(responseBytes))
                    {
                        // Byte 4 is the status; ResponseParser.GetData extracts the payload that
                        // WriteResult decodes.
                        var answer = responseBytes[4];
                        var response = ResponseParser.GetData(responseBytes);

                        WriteResult(answer, response);

                        // A successful end of registration or storage reset clears the cached
                        // registration data, so the next registration form reads it again from the
                        // device.
                        if (answer == 0
                            && (currentCommand.CmdType == Command.Command.END_REGISTRATION || currentCommand.CmdType == Command.Command.RESET_FISCAL_STORAGE_DEVICE))
                        {
                            RegistrationCache.Clear();
                        }
                    }
                    else
                    {
                        throw new Exception("Истек таймаут.");
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is appended, so any decoded output written before the failure stays
                // visible.
                ResultTextBox.AppendText("\r\n" + ex.Message);
            }
            finally
            {
                UiElementsUtility.setButtonEnabled(ExecButton, true);
            }
        }

        /// <summary>
        /// Opens the port, writes the request and reads one reply frame: 4 header bytes whose bytes
        /// 2 and 3 give the length, then that many bytes plus 2 more; the port is closed on return.
        /// </summary>
        private byte[] SerialPortSendCommand(byte[] requestBytes)
        {
            byte[] responseBytes;

            using (var sp = GetSerialPort())
            {
                try
                {
                    sp.Write(requestBytes, 0, requestBytes.Length);

                    // Room for the 4 header bytes plus up to 1026 further bytes, i.e. a length of
                    // at most 1024.
                    byte[] buffer = new byte[1026 + 4];

                    // Header bytes are read one at a time, each waiting up to the 20-second read
                    // timeout.
                    for (var i = 0; i < 4; i++)
                    {
                        sp.Read(buffer, i, 1);
                    }

                    // The length field is big-endian and counts the bytes after the header minus
                    // the last two.
                    var len = (int)UINT32.GetIntBE(buffer.Skip(2).Take(2).ToArray()); //2 - длина

                    int readCount = 0;

                    DateTime begin = DateTime.Now;

                    while (true)
                    {
                        // Each read asks only for what is still missing, placing bytes right after
                        // those already received.
                        readCount += sp.Read(buffer, 4 + readCount, len - readCount + 2);

                        if (readCount >= len + 2)
                        {
                            break;
                        }

                        DateTime now = DateTime.Now;
                        // Stops trying after one second of reading the body, measured from the
                        // first body read.
                        if (now.Subtract(begin) >= TimeSpan.FromSeconds(1))
                        {
                            break;
                        }
                    }

                    // A short body is reported the same way as a read timeout.
                    if (readCount != len + 2)
                    {
                        throw new TimeoutException("Данные не переданы.");
                    }

                    // Returns header, body and the last two bytes: a length of 3 gives a 9-byte
                    // frame.
                    responseBytes = buffer.Take(len + 6).ToArray();
                }
                catch (TimeoutException)
                {
                    // Timeouts from header reads, body reads and the short-body check all become
                    // one general exception with the timeout message.
                    throw new Exception("Истек таймаут.");
                }
            }

            return responseBytes;
        }


        /// <summary>
        /// Shows the login dialog on first display; OK sets the user type and adds the mode to the
        /// title, anything else disposes the form.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            using (var frm = new UserForm())
            {
                var result = frm.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    // currentUser must be set before DrawTree, which filters groups by it.
                    currentUser = frm.ReturnValue;

                    switch (currentUser)
                    {
                        case UserType.USER:
                            Text += " режим пользователя.";
                            break;

                        case UserType.INSPECTOR:
                            Text += " режим налогового инспектора";
                            break;
                    }
                }
                else
                {
                    Dispose();
                }
            }

            // The status bar and the command tree are drawn only after the login dialog closes.
            DrawPortSettings();
            DrawTree();
        }

        /// <summary>
        /// Opens the firmware comparison dialog modally and disposes it on return.
        /// </summary>
        private void compareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new TerminalFAUtility.CompareForm())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the MassTesting dialog modally and disposes it on return.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new TerminalFAUtility.MassTesting())
            {
                form.ShowDialog();
            }
        }

    }
}
