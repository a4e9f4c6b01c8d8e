/*
 * Turns status bytes from device responses into Russian text for display. Single codes go through
 * a switch or a dictionary, and unknown codes give "???". Bit masks are tested bit by bit with
 * IsBitSet and joined into lists. The dictionary-based methods lowercase their result, while the
 * switch-based ones return their text as written.
 */
using FenteDor.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FenteDor.PesponseParser
{
    public static class ResponseConvertor
    {
        /// <summary>
        /// Keyed by ulong so an archive document type read as a wider integer can be looked up
        /// directly; GetCurrentDocumentArchive lowercases the names on the way out.
        /// </summary>
        private static Dictionary<ulong, string> fiscalDocumentsArchive = new Dictionary<ulong, string>()
        {
            {0x01, "Отчёт о регистрации"},
            {0x0B, "Отчёт об изменении параметров регистраци"},
            {0x02, "Отчёт об открытии смены"},
            {0x15, "Отчёт о текущем состоянии расчетов"},
            {0x03, "Кассовый чек"},
            {0x1F, "Кассовый чек коррекции"},
            {0x04, "Бланк строгой отчетности"},
            {0x29, "Бланк строгой отчетности коррекции"},
            {0x05, "Отчёт о закрытии смены"},
            {0x06, "Отчёт о закрытии фискального накопителя"},
            {0x07, "Подтверждение оператора"}
        };

        /// <summary>
        /// Uses a different code set from the archive table for the same document kinds: a cash
        /// receipt is 0x04 here but 0x03 there, so the two tables cannot be swapped or merged.
        /// </summary>
        private static Dictionary<byte, string> fiscalDocumentsForStatus = new Dictionary<byte, string>()
        {
            {0x00, "Нет открытого документа"},
            {0x01, "Отчёт о регистрации"},
            {0x12, "Отчет об изменении параметров регистрации ККТ в связи с заменой ФН"},
            {0x13, "Отчет об изменении параметров регистрации ККТ"},
            {0x02, "Отчёт об открытии смены"},
            {0x17, "Отчёт о текущем состоянии расчетов"},
            {0x04, "Кассовый чек"},
            {0x14, "Кассовый чек коррекции"},
            {0x15, "БСО коррекции"},
            {0x11, "Бланк строгой отчетности"},
            {0x08, "Отчёт о закрытии смены"},
            {0x10, "Отчёт о закрытии фискального режима"}
        };


        /// <summary>
        /// Throws for bits outside 0..7 instead of returning false. For value 0x05 and bit 2, 0x05
        /// &amp; 0x04 is 4, so the result is true.
        /// </summary>
        private static bool IsBitSet(byte value, int bitNumber)
        {
            if (bitNumber < 0 || bitNumber > 7)
            {
                throw new ArgumentOutOfRangeException("bitNumber", bitNumber, "bitNumber must be 0..7");
            }

            return (value & (1 << bitNumber)) > 0;
        }

        /// <summary>
        /// Only 0x01 and 0x00 are recognized; any other byte gives "???" rather than an exception,
        /// as in the other switch-based decoders below.
        /// </summary>
        public static string GetYesNo(byte data)
        {
            switch (data)
            {
                case 0x01:
                    return "да";
                case 0x00:
                    return "нет";
                default:
                    return "???";
            }
        }
        public static string GetPrinterStatus(byte data)
        {
            switch (data)
            {
                case 0x09:
                    return "неизвестная ошибка принтера";
                case 0x08:
                    return "ошибка инициализации";
                case 0x07:
                    return "аппаратная ошибка принтера";
                case 0x06:
                    return "ошибка отрезчика";
                case 0x05:
                    return "открыта крышка";
                case 0x04:
                    return "ошибка печати";
                case 0x03:
                    return "бумага замята";
                case 0x02:
                    return "закончилась бумага";
                case 0x01:
                    return "принтер отключен";
                case 0x00:
                    return "ОК";
                default:
                    return "???";
            }
        }
        public static string GetSessionState(byte data)
        {
            switch (data)
            {
                case 0x01:
                    return "смена открыта";
                case 0x00:
                    return "смена закрыта";
                default:
                    return "???";
            }
        }
        public static string GetCurrentDocumentStatus(byte data)
        {
            string result;
            if (!fiscalDocumentsForStatus.TryGetValue(data, out result))
            {
                result = "???";
            }
            // "???" is unchanged by ToLower, so known and unknown codes share the same return.
            return result.ToLower();
        }
        public static string GetCurrentDocumentArchive(ulong data)
        {
            string result;
            if (!fiscalDocumentsArchive.TryGetValue(data, out result))
            {
                result = "???";
            }
            return result.ToLower();
        }
        public static string GetOperationType(int data)
        {
            string result;
            // The names come from StdParams.OperType, keyed by int, so this decoder follows
            // whatever that table holds.
            if (!FenteDor.Param.StdParams.OperType.TryGetValue(data, out result))
            {
                result = "???";
            }
            return result.ToLower();
        }

        /// <summary>
        /// Code 0x04 and values above 0x05 fall through to "???".
        /// </summary>
        public static string GetReRegistrationReason(byte data)
        {
            switch (data)
            {
                case 0x05:
                    return "Одновременное изменение данных об ИНН ОФД и сведений об адресе установки и (или) пользователе";
                case 0x03:
                    return "изменение реквизитов";
                case 0x02:
                    return "замена ОФД";
                case 0x01:
                    return "замена ФН";
                default:
                    return "???";
            }
        }

        public static string GetDocumentData(byte data)
        {
            switch (data)
            {
                case 0x01:
                    return "получены данные документа";
                case 0x00:
                    return "нет данных документа";
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Bits 0 to 5 each add one taxation name followed by ", "; bits 6 and 7 are ignored. For
        /// 0x03 the builder holds "общая, упрощенная доход, " and the trim returns "общая,
        /// упрощенная доход". A byte with none of bits 0 to 5 set returns "???".
        /// </summary>
        public static string GetTaxation(byte data)
        {
            StringBuilder result = new StringBuilder();

            if (IsBitSet(data, 0))
            {
                result.Append("общая, ");
            }
            if (IsBitSet(data, 1))
            {
                result.Append("упрощенная доход, ");
            }
            if (IsBitSet(data, 2))
            {
                result.Append("упрощенная доход минус расход, ");
            }
            if (IsBitSet(data, 3))
            {
                result.Append("единый налог на вмененный доход, ");
            }
            if (IsBitSet(data, 4))
            {
                result.Append("единый сельскохозяйственный налог, ");
            }
            if (IsBitSet(data, 5))
            {
                result.Append("патентная система налогообложения, ");
            }

            if (!string.IsNullOrEmpty(result.ToString()))
            {
                // TrimEnd strips the trailing ", " left by the last entry.
                return result.ToString().TrimEnd(' ', ',');
            }
            return "???";
        }

        public static string GetWorkMode(byte data)
        {
            StringBuilder result = new StringBuilder();

            if (IsBitSet(data, 0))
            {
                result.Append("шифрование, ");
            }
            if (IsBitSet(data, 1))
            {
                result.Append("автономный режим, ");
            }
            if (IsBitSet(data, 2))
            {
                result.Append("автоматический режим, ");
            }
            if (IsBitSet(data, 3))
            {
                result.Append("применение в сфере услуг, ");
            }
            // Bit 4 picks one of two entries, so the list always includes either "режим БСО" or
            // "режим чеков"; 0x01 gives "шифрование, режим чеков".
            if (IsBitSet(data, 4))
            {
                result.Append("режим БСО, ");
            }
            else
            {
                result.Append("режим чеков, ");
            }
            if (IsBitSet(data, 5))
            {
                result.Append("ККТ только для расчетов в ИНТЕРНЕТ, ");
            }

            if (!string.IsNullOrEmpty(result.ToString()))
            {
                return result.ToString().TrimEnd(' ', ',');
            }
            return "-";
        }

        /// <summary>
        /// Only bits 0 to 3 and 7 are decoded; bits 4 to 6 are ignored. Each entry ends with "; "
        /// and the trailing separator is kept, unlike GetTaxation. A byte with none of the decoded
        /// bits set returns "нет".
        /// </summary>
        public static string GetWarnings(byte data)
        {
            System.Text.StringBuilder result = new StringBuilder("");

            if (IsBitSet(data, 0))
            {
                result.Append("срочная замена КС (до окончания срока действия 3 дня); ");
            }
            if (IsBitSet(data, 1))
            {
                result.Append("исчерпание ресурса КС (до окончания срока действия 30 дней); ");
            }
            if (IsBitSet(data, 2))
            {
                result.Append("переполнение памяти ФН (архив ФН заполнен на 90 %); ");
            }
            if (IsBitSet(data, 3))
            {
                result.Append("превышено время ожидания ответа ОФД; ");
            }
            if (IsBitSet(data, 7))
            {
                result.Append("критическая ошибка ФН; ");
            }

            if (!string.IsNullOrEmpty(result.ToString()))
            {
                return result.ToString();
            }
            return "нет";
        }

        public static string GetFnPhase(byte data)
        {
            System.Text.StringBuilder result = new StringBuilder("");

            // The exact value 0x01 is checked first and returned alone. Otherwise bit 0 is ignored
            // and only bits 1 to 3 are decoded, so 0x03 gives just "открыт фискальный режим; ".
            // Zero, and bytes with only bit 0 or bits 4 to 7 set, such as 0x11, return "-".
            if (data == 0x01)
            {
                result.Append("проведена настройка ФН; ");
                return result.ToString();
            }

            if (IsBitSet(data, 1))
            {
                result.Append("открыт фискальный режим; ");
            }
            if (IsBitSet(data, 2))
            {
                result.Append("постфискальный режим; ");
            }
            if (IsBitSet(data, 3))
            {
                result.Append("закончена передача данных в ОФД; ");
            }

            if (!string.IsNullOrEmpty(result.ToString()))
            {
                return result.ToString();
            }
            return "-";
        }

        /// <summary>
        /// Looks up each set bit i under the key (byte)i in dict. A missing key throws
        /// KeyNotFoundException, which the empty catch swallows, so that bit is skipped; a null
        /// dict ends in the same catch. Null or empty names are skipped too. With data 0x05 and
        /// entries for keys 0 and 2, the result is both names lowercased, each followed by "; ".
        /// Zero gives an empty string, not "???".
        /// </summary>
        public static string GetEnumResult(byte data, Dictionary<byte, string> dict)
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < 8; i++)
            {
                try
                {
                    if (IsBitSet(data, i))
                    {
                        string value = dict[(byte)i];
                        if (!string.IsNullOrEmpty(value))
                        {
                            result.Append(value.ToLower() + "; ");
                        }
                    }
                }
                catch (Exception) { }
            }
            return result.ToString();
        }
    }
}
