/*
 * Static lookup table that describes fiscal-data tags. Each entry pairs a tag number with a value
 * type from Param.Param, a caption, and either an empty string or a name table, which comes from
 * StdParams or, in one case, from the local WorkModeBits. Callers pass a tag number to GetTLVByID
 * and get back the matching description. The table and the bit names are built once, when the
 * class is first used, and no shown code changes them afterwards, so every lookup sees the same
 * data.
 */
using System.Collections.Generic;
using FenteDor.Param;

namespace FenteDor.TLV
{
    /// <summary>
    /// Описание тэгов фискальных данных: заголовок, тип и список значений.
    /// </summary>
    public static class TLVList
    {
        /// <summary>
        /// Режимы работы по номеру бита, как их читает расшифровка BYTEARRAY.
        /// </summary>
        private static readonly Dictionary<int, string> WorkModeBits = new Dictionary<int, string>
        {
            { 0, "Шифрование" },
            { 1, "Автономный режим" },
            { 3, "Применение в сфере услуг" }
        };

        /// <summary>
        /// The 63 entries run in ascending tag order from 1005 to 39999, and each tag appears once.
        /// Lookups do not depend on that order, but a repeated tag would stay hidden behind its
        /// first entry. Tags in the 1000 range carry receipt, registration and correction fields.
        /// Tags in the 30000 range hold device settings such as network addresses, the OFD port and
        /// timer, font size and printer model. Tag 9999 uses WorkModeBits, which names only bits 0,
        /// 1 and 3, so bit 2 has no caption.
        /// </summary>
        private static readonly List<ParamItem> tlvList = new List<ParamItem>
        {
            new ParamItem(1005, Param.Param.ENC866, "Адрес оператора перевода", ""),
            new ParamItem(1008, Param.Param.ENC866, "Телефон или эл.адрес покупателя", ""),
            new ParamItem(1009, Param.Param.ENC866, "Адрес расчетов", ""),
            new ParamItem(1012, Param.Param.UNIXTIME, "Дата, время", ""),
            new ParamItem(1016, Param.Param.ASCII12, "ИНН оператора перевода", ""),
            new ParamItem(1017, Param.Param.ENC866, "ИНН ОФД", ""),
            new ParamItem(1018, Param.Param.ASCII12, "ИНН пользователя", ""),
            new ParamItem(1020, Param.Param.MONEY, "Сумма расчета, указанного в чеке", ""),
            new ParamItem(1021, Param.Param.ENC866, "Кассир", ""),
            new ParamItem(1023, Param.Param.FLOAT, "Количество предмета расчета", ""),
            new ParamItem(1026, Param.Param.ENC866, "Наименование оператора перевода", ""),
            new ParamItem(1030, Param.Param.ENC866, "Наименование предмета расчета", ""),
            new ParamItem(1031, Param.Param.MONEY, "Сумма по чеку наличными", ""),
            new ParamItem(1036, Param.Param.ENC866, "Номер автомата", ""),
            new ParamItem(1037, Param.Param.ASCII20, "Регистрационный номер ККТ", ""),
            new ParamItem(1038, Param.Param.UINT32, "Номер смены", ""),
            new ParamItem(1040, Param.Param.UINT32, "Номер ФД", ""),
            new ParamItem(1042, Param.Param.UINT32, "Номер чека за смену", ""),
            new ParamItem(1044, Param.Param.ENC866, "Операция платежного агента", ""),
            new ParamItem(1046, Param.Param.ENC866, "Наименование ОФД", ""),
            new ParamItem(1048, Param.Param.ENC866, "Наименование пользователя", ""),
            new ParamItem(1054, Param.Param.BYTE, "Признак расчета", StdParams.OperType),
            new ParamItem(1055, Param.Param.BYTE, "Применяемая система налогообложения", StdParams.TaxationFlags),
            new ParamItem(1057, Param.Param.BYTEARRAY, "Признак агента", StdParams.PaymentAgentBits),
            new ParamItem(1059, Param.Param.STLV, "Предмет расчета", ""),
            new ParamItem(1062, Param.Param.BYTEARRAY, "Системы налогообложения", StdParams.TaxationBits),
            new ParamItem(1073, Param.Param.ENC866, "Телефон платежного агента", ""),
            new ParamItem(1074, Param.Param.ENC866, "Телефон оператора по приему платежей", ""),
            new ParamItem(1075, Param.Param.ENC866, "Телефон оператора перевода", ""),
            new ParamItem(1077, Param.Param.BYTEARRAY, "ФПД", ""),
            new ParamItem(1078, Param.Param.BYTEARRAY, "ФПО", ""),
            new ParamItem(1079, Param.Param.MONEY, "Цена за единицу предмета расчета", ""),
            new ParamItem(1081, Param.Param.MONEY, "Сумма по чеку электронными", ""),
            new ParamItem(1117, Param.Param.ENC866, "Адрес электронной почты отправителя чека", ""),
            new ParamItem(1171, Param.Param.ENC866, "Телефон поставщика", ""),
            new ParamItem(1173, Param.Param.BYTE, "Тип коррекции", StdParams.CorrectionType),
            new ParamItem(1174, Param.Param.STLV, "Основание для коррекции", ""),
            new ParamItem(1177, Param.Param.ENC866, "Наименование основания для коррекции", ""),
            new ParamItem(1178, Param.Param.UNIXTIME, "Дата документа основания для коррекции", ""),
            new ParamItem(1179, Param.Param.ENC866, "Номер документа основания для коррекции", ""),
            new ParamItem(1187, Param.Param.ENC866, "Место расчетов", ""),
            new ParamItem(1199, Param.Param.BYTE, "Ставка НДС", StdParams.NDS),
            new ParamItem(1203, Param.Param.ASCII12, "ИНН кассира", ""),
            new ParamItem(1212, Param.Param.BYTE, "Признак предмета расчета", StdParams.PriznakPredmeta),
            new ParamItem(1214, Param.Param.BYTE, "Признак способа расчета", StdParams.CalcMethods),
            new ParamItem(1215, Param.Param.MONEY, "Сумма по чеку предоплатой", ""),
            new ParamItem(1216, Param.Param.MONEY, "Сумма по чеку постоплатой", ""),
            new ParamItem(1217, Param.Param.MONEY, "Сумма по чеку встречным предоставлением", ""),
            new ParamItem(9999, Param.Param.BYTEARRAY, "Режим работы", WorkModeBits),
            new ParamItem(30000, Param.Param.DATETIME, "Дата/Время", ""),
            new ParamItem(30001, Param.Param.BYTE, "DHCP", StdParams.YesNo),
            new ParamItem(30002, Param.Param.ENC866, "IP-адрес", ""),
            new ParamItem(30003, Param.Param.ENC866, "Маска подсети", ""),
            new ParamItem(30004, Param.Param.ENC866, "Шлюз по умолчанию", ""),
            new ParamItem(30005, Param.Param.ENC866, "IP-адрес ОФД", ""),
            new ParamItem(30006, Param.Param.UINT16, "TCP-порт ОФД", ""),
            new ParamItem(30009, Param.Param.UINT16, "Интервал таймера ОФД (сек)", ""),
            new ParamItem(30015, Param.Param.BYTE, "Размер шрифта", StdParams.FontSize),
            new ParamItem(30017, Param.Param.ENC866, "Дополнительный текст на чеке", ""),
            new ParamItem(30018, Param.Param.BYTE, "Выполнять \"retract\" чека открытия/закрытия смены", StdParams.YesNo),
            new ParamItem(30019, Param.Param.BYTE, "Модель печатающего устройства", StdParams.Printers),
            new ParamItem(30020, Param.Param.BYTE, "Печать денежных счетчиков перед закрытием смены", StdParams.YesNo),
            new ParamItem(39999, Param.Param.STLV, "Строка в формате TLV", "")
        };

        /// <summary>
        /// Описание тэга (ID - номер тэга) или null, если тэг неизвестен.
        /// </summary>
        public static ParamItem GetTLVByID(int tag)
        {
            // Linear scan with List.Find, which returns the first entry whose ID equals tag, or
            // null when none does. For example, tag 1005 returns the first entry and tag 1006
            // returns null, so callers must check for null before they read the type or caption.
            // Nothing is cached, so every call walks the list from the start, which costs little
            // for 63 entries.
            return tlvList.Find(p => p.ID == tag);
        }
    }
}
