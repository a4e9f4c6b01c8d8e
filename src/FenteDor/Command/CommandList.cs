/*
 * Holds a fixed, in-memory catalog of device commands and offers two lookups over it. Each
 * CommandItem pairs a numeric ID with a Command value, a display caption, a Group and an optional
 * array of ParamItem descriptions. Each ParamItem carries a type, a caption and either a default
 * value or a StdParams choice set; some also carry a further number and nested ParamItems. The
 * catalog is built once by a static initializer, and neither method shown changes it. FromGroup
 * filters it by Group and keeps list order, while ByNumber picks one entry by its ID. Several
 * entries share the same Command, so callers select by group or by ID, not by Command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteDor.Group;
using FenteDor.Param;

namespace FenteDor.Command
{
    /// <summary>
    /// Static class with no instance state: both members read the same shared commandList, so every
    /// caller sees the same entries in the same order.
    /// </summary>
    public static class CommandList
    {
        /// <summary>
        /// Shared caption fragment spliced into four captions below: open, commit, open correction
        /// and commit correction. Changing it renames all four at once; for example "Открыть " +
        /// receiptBsoText yields "Открыть Чек". Static field initializers run in textual order, so
        /// this field must stay above commandList. If it were moved below, it would still be null
        /// while the captions are concatenated, and each caption would lose that word.
        /// </summary>
        private static string receiptBsoText = "Чек";

        /// <summary>
        /// Order in this list is the order FromGroup returns, not ID order: ID 118 sits between IDs
        /// 3 and 4, so it comes back as the fifth SERVICE entry. IDs must stay unique for ByNumber,
        /// while Command values may repeat: CANCEL_DOCUMENT appears as IDs 16, 100, 29 and 34, one
        /// per group, and BEGIN_REPORT as 12 and 13 with different parameter sets. A null parameter
        /// array marks a command that takes no input. The DateTime.Now defaults are evaluated once,
        /// when this static list is first built, so they hold the time the class was first used.
        /// </summary>
        private static List<CommandItem> commandList = new List<CommandItem>() 
        {
            //Служебные
            new CommandItem(0, Command.GET_STATUS, "Запрос статуса ККТ", Group.Group.SERVICE, null),
            new CommandItem(1, Command.GET_SERIAL, "Запрос заводского номера ККТ", Group.Group.SERVICE, null),
            new CommandItem(2, Command.GET_FIRMWARE, "Запрос версии ПО ККТ", Group.Group.SERVICE, null),
            new CommandItem(3, Command.GET_MODEL, "Запрос модели ККТ", Group.Group.SERVICE, null),
            new CommandItem(118, Command.GET_FIRMWARE_V2, "Запрос версии конфигурации ККТ", Group.Group.SERVICE, null),
            new CommandItem(4, Command.GET_STORAGE_SERIAL, "Запрос заводского номера ФН", Group.Group.SERVICE, null),
            new CommandItem(5, Command.GET_STORAGE_VERSION, "Запрос версии ПО ФН", Group.Group.SERVICE, null),
            new CommandItem(6, Command.GET_STORAGE_VALIDITY, "Запрос срока действия ФН", Group.Group.SERVICE, null),
            new CommandItem(7, Command.GET_STORAGE_STATUS, "Запрос статуса ФН", Group.Group.SERVICE, null),
            new CommandItem(8, Command.GET_CURRENY_REGISTRATION_PARAMS, "Запрос текущих параметров регистрации ККТ", Group.Group.SERVICE, null),
            new CommandItem(9, Command.GET_STORAGE_ERRORS, "Запрос последних ошибок ФН", Group.Group.SERVICE, null),
            new CommandItem(117, Command.GET_IP_PARAMS, "Запрос текущих параметров TCP/IP", Group.Group.SERVICE, null),
            //Регистрация ККТ
            new CommandItem(10, Command.BEGIN_REGISTRATION, "Начать отчет о регистрации/перерегистрации ККТ", Group.Group.REGISTER, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "Тип отчета", StdParams.ReportType)
            }),
            new CommandItem(11, Command.FILL_REPORT, "Передать данные отчета", Group.Group.REGISTER, new ParamItem[]{
                new ParamItem(1, Param.Param.ENC866, "Наименование пользователя", "", 1048),
                new ParamItem(3, Param.Param.MULTILINE, "Адрес расчетов", "", 1009),
                new ParamItem(4, Param.Param.ENC866, "Место расчетов", "", 1187),
                new ParamItem(5, Param.Param.ENC866, "ФИО уполномоченного лица", "", 1021),
                new ParamItem(7, Param.Param.ENC866, "ИНН ОФД", "", 1017),
                new ParamItem(8, Param.Param.ENC866, "Наименование ОФД", "", 1046),
                new ParamItem(9, Param.Param.ENC866, "Номер автомата", "", 1036),
                new ParamItem(11, Param.Param.ENC866, "Электронный адрес(e-mail) отправителя чека", "", 1117),
                new ParamItem(12, Param.Param.BYTEARRAY, "Признак платежного агента", StdParams.PaymentAgentFlags, 1057),
                new ParamItem(13, Param.Param.BYTEARRAY, "Режим работы", StdParams.WorkMode, 9999)            
            }),
            new CommandItem(12, Command.BEGIN_REPORT, "Сформировать отчет о регистрации", Group.Group.REGISTER, new ParamItem[]{
                new ParamItem(2, Param.Param.ASCII12, "ИНН", ""),
                new ParamItem(3, Param.Param.ASCII20, "Регистрационный номер ККТ", ""),
                new ParamItem(4, Param.Param.BYTEARRAY, "Режим налогообложения", StdParams.TaxationFlags)
            }),
            new CommandItem(13, Command.BEGIN_REPORT, "Сформировать отчет о перерегистрации", Group.Group.REGISTER, new ParamItem[]{
                new ParamItem(2, Param.Param.ASCII12, "ИНН", ""),
                new ParamItem(3, Param.Param.ASCII20, "Регистрационный номер ККТ", ""),
                new ParamItem(4, Param.Param.BYTEARRAY, "Режим налогообложения", StdParams.TaxationFlags),
                new ParamItem(6, Param.Param.BYTE, "Причина перерегистрации", StdParams.ReRegistrationReason)
            }),
            new CommandItem(16, Command.CANCEL_DOCUMENT, "Отменить документ", Group.Group.REGISTER, null),
            //Закрытие ФН
            new CommandItem(14, Command.BEGIN_CLOSING, "Начать отчет о закрытии ФН", Group.Group.CLOSE, null),
            new CommandItem(101, Command.FILL_CLOSING_REPORT, "Передать данные отчета", Group.Group.CLOSE, new ParamItem[]{
                new ParamItem(1, Param.Param.ENC866, "ФИО уполномоченного лица", "", 1021),
                new ParamItem(2, Param.Param.ASCII12, "ИНН уполномоченного лица", "", 1203)
            }),
            new CommandItem(15, Command.END_CLOSING, "Сформировать отчет о закрытии ФН", Group.Group.CLOSE, null),
            new CommandItem(100, Command.CANCEL_DOCUMENT, "Отменить документ", Group.Group.CLOSE, null),
            //Смены
            new CommandItem(17, Command.GET_CURRENT_SESSION_PARAMS, "Запрос параметров текущей смены", Group.Group.SESSION, null),
            new CommandItem(18, Command.BEGIN_OPEN_SESSION, "Начать открытие смены", Group.Group.OPEN_SESSION, null),
            new CommandItem(20, Command.COMMIT_OPEN_SESSION, "Открыть смену", Group.Group.OPEN_SESSION, null),
            new CommandItem(21, Command.BEGIN_CLOSE_SESSION, "Начать закрытие смены", Group.Group.CLOSE_SESSION, null),
            new CommandItem(23, Command.COMMIT_CLOSE_SESSION, "Закрыть смену", Group.Group.CLOSE_SESSION, null),
            //Чеки
            new CommandItem(24, Command.BEGIN_RECEIPT, "Открыть "+receiptBsoText, Group.Group.RECEIPT, null),
            new CommandItem(25, Command.FILL_RECEIPT, "Передать позицию товара(услуги)", Group.Group.RECEIPT, new ParamItem[]{
                new ParamItem(1, Param.Param.STLV, "Предмет расчета", "", 1059, new ParamItem[]
                {
                    new ParamItem(2, Param.Param.ENC866, "Наименование предмета расчета", "Сок апельсиновый", 1030),
                    new ParamItem(3, Param.Param.MONEY, "Цена за ед.предмета расчета (с учетом скидок и наценок)", 150, 1079),
                    new ParamItem(4, Param.Param.FLOAT, "Кол-во предмета расчета", 1, 1023),
                    new ParamItem(5, Param.Param.BYTE, "Ставка НДС", StdParams.NDS, 1199),
                    new ParamItem(6, Param.Param.BYTE, "Признак способа расчета", StdParams.CalcMethods, 1214),
                    new ParamItem(7, Param.Param.BYTE, "Признак предмета расчета", StdParams.PriznakPredmeta, 1212)
                }),
            }),
            new CommandItem(50, Command.FILL_AGENT_DATA, "Передать данные \"Платежного Агента\"", Group.Group.RECEIPT, new ParamItem[]{
                new ParamItem(400, Param.Param.LABEL, "Данные передаются только для АГЕНТОВ различного типа", string.Empty),
                new ParamItem(700, Param.Param.LABEL, "", string.Empty),
                new ParamItem(0, Param.Param.BYTE, "Признак платежного агента", StdParams.PaymentAgent, 1057),
                new ParamItem(1, Param.Param.ENC866, "Телефон платежного агента", "920999999999", 1073), 
                new ParamItem(2, Param.Param.ENC866, "Операция платежного агента(БПА,БПСА)", "перевод денежных средств", 1044),
                new ParamItem(4, Param.Param.ENC866, "Телефон оператора приема платежа", "70000000000", 1074), 
                new ParamItem(5, Param.Param.ENC866, "Наименование оператора перевода", "ООО ОПЕРАТОР ПРИМЕР", 1026),
                new ParamItem(6, Param.Param.ASCII12, "ИНН оператора перевода", "0000000000", 1016),
                new ParamItem(7, Param.Param.ENC866, "Адрес оператора перевода", "г.Город, ул.Примерная, д.1", 1005),
                new ParamItem(8, Param.Param.ENC866, "Телефон оператора перевода", "70000000000", 1075),
                new ParamItem(9, Param.Param.ENC866, "Телефон поставщика", "80000000000", 1171)
            }),
            new CommandItem(26, Command.FILL_PAYMENT, "Передать данные оплаты", Group.Group.RECEIPT, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "Режим налогообложения", StdParams.TaxationFlags, 1055),
                new ParamItem(3, Param.Param.MONEY, "Наличными", 150, 1031),
                new ParamItem(4, Param.Param.MONEY, "Электронными", 0, 1081),
                new ParamItem(5, Param.Param.MONEY, "Предоплатой(зачетом аванса)", 0, 1215),
                new ParamItem(6, Param.Param.MONEY, "Постоплатой(в кредит)", 0, 1216),
                new ParamItem(7, Param.Param.MONEY, "Встречным предоставлением", 0, 1217),
                new ParamItem(8, Param.Param.ENC866, "Адрес эл.почты/номер телефона покупателя(если необходимо)", "", 1008),
            }),
            new CommandItem(27, Command.COMMIT_RECEIPT_BSO, "Сформировать "+receiptBsoText, Group.Group.RECEIPT, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "Признак расчета", StdParams.OperType),
                new ParamItem(2, Param.Param.MONEY5, "Итог",  150),
                new ParamItem(3, Param.Param.MULTILINE, "Дополнительная информация об оплате, текст (если необходимо)", "")
            }),
            new CommandItem(29, Command.CANCEL_DOCUMENT, "Отменить документ", Group.Group.RECEIPT, null),
            //Коррекция
            new CommandItem(30, Command.BEGIN_RECEIPT_CORRECTION, "Открыть "+receiptBsoText+" коррекции", Group.Group.CORRECT, null),
            new CommandItem(32, Command.FILL_RECEIPT_CORRECTION, "Передать данные коррекции", Group.Group.CORRECT, new ParamItem[]{
                new ParamItem(0, Param.Param.ENC866, "ФИО уполномоченного лица", "", 1021),
                new ParamItem(1, Param.Param.ASCII12, "ИНН уполномоченного лица", "", 1203),
                new ParamItem(2, Param.Param.BYTE, "Тип коррекции", StdParams.CorrectionType, 1173),
                new ParamItem(3, Param.Param.STLV, "Основание для коррекции", "", 1174, new ParamItem[]{
                    new ParamItem(4, Param.Param.MULTILINE, "Наименование док-та основания для коррекции (не более 256 симв)", "", 1177),
                    new ParamItem(5, Param.Param.UNIXTIME, "Дата док-та основания для коррекции", DateTime.Now, 1178),
                    new ParamItem(6, Param.Param.ENC866, "Номер док-та основания для коррекции(не более 32 симв)", "", 1179)
                }),
                new ParamItem(7, Param.Param.BYTE, "Применяемая система налогообложения", StdParams.TaxationFlags, 1055),
                new ParamItem(9, Param.Param.MONEY, "Сумма по чеку наличными", 100, 1031),
                new ParamItem(10, Param.Param.MONEY, "Сумма по чеку электронными", 0, 1081),
                new ParamItem(11, Param.Param.MONEY, "Предоплатой(зачетом аванса)", 0, 1215),
                new ParamItem(12, Param.Param.MONEY, "Постоплатой(в кредит)", 0, 1216),
                new ParamItem(13, Param.Param.MONEY, "Встречным предоставлением", 0, 1217)
            }),
            new CommandItem(33, Command.COMMIT_RECEIPT_CORRECTION, "Сформировать "+receiptBsoText+" коррекции", Group.Group.CORRECT, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "Признак расчета", StdParams.OperTypeComingCorrection),
                new ParamItem(2, Param.Param.BYTE, "Ставка НДС", StdParams.NDS),
                new ParamItem(3, Param.Param.MONEY, "Сумма расчета",  100)
            }),
            new CommandItem(34, Command.CANCEL_DOCUMENT, "Отменить документ", Group.Group.CORRECT, null),
            //КПК
            new CommandItem(35, Command.BEGIN_CACLUCATION_REPORT, "Начать формирование отчета", Group.Group.CACLUCATION, null),
            new CommandItem(37, Command.COMMIT_CALCULATION_REPORT, "Сформировать отчет", Group.Group.CACLUCATION, null),
            //Архив
            new CommandItem(38, Command.GET_FISCAL_DOCUMENT_BY_NUMBER, "Найти фискальный документ по номеру", Group.Group.ARCHIVE, new ParamItem[]{
                new ParamItem(1, Param.Param.UINT32, "Номер фискального документа", 1), 
                new ParamItem(2, Param.Param.BYTE, "Напечатать документ", StdParams.YesNo)
            }),
            new CommandItem(60, Command.PRINT_FISCAL_DOCUMENT_BY_NUMBER, "Печать точной копии ФД по номеру", Group.Group.ARCHIVE, new ParamItem[]{
                new ParamItem(1, Param.Param.UINT32, "Номер фискального документа", 1)
            }),
            new CommandItem(61, Command.PRINT_LAST_FISCAL_DOCUMENT, "Печать точной копии последнего ФД", Group.Group.ARCHIVE, null),
            new CommandItem(39, Command.PRINT_FISCAL_DOCUMENT_CONFIRMATION_BY_NUMBER, "Печать подтверждения ОФД по номеру ФД", Group.Group.ARCHIVE, new ParamItem[]{
                new ParamItem(1, Param.Param.UINT32, "Номер фискального документа", 1)
            }),
            new CommandItem(40, Command.GET_DOCUMENTS_COUNT, "Запрос количества ФД без подтвержения ОФД", Group.Group.ARCHIVE, null),
            new CommandItem(41, Command.GET_SUMMARY, "Запрос итогов активации ФН", Group.Group.ARCHIVE, null),
            new CommandItem(42, Command.GET_ACTIVATION_DATA_BY_TAG, "Запрос параметра активации ФН по номеру тэга", Group.Group.ARCHIVE, new ParamItem[]{
                new ParamItem(1, Param.Param.UINT16, "Номер тэга (T)", 1001)
            }),
            new CommandItem(43, Command.GET_FISCAL_DOCUMENT_TLV, "Запрос фискального документа в TLV формате", Group.Group.ARCHIVE, new ParamItem[]{
                new ParamItem(1, Param.Param.UINT32, "Номер фискального документа", 1)
            }),
            new CommandItem(44, Command.READ_FISCAL_DOCUMENT_TLV, "Чтение TLV фискального документа", Group.Group.ARCHIVE, null),
            //Печать
            new CommandItem(46, Command.PRINT_STRING, "Напечатать строку", Group.Group.PRINTER, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTEARRAY, "Атрибуты шрифта", StdParams.Fonts),
                new ParamItem(2, Param.Param.BYTE, "Выравнивание", StdParams.Align),
                new ParamItem(3, Param.Param.ENC866, "Текст", "Test line 123")
            }),
            new CommandItem(48, Command.PRINT_FORMATED_STRING, "Передать массив форматированных строк в буфер печати", Group.Group.PRINTER, new ParamItem[]{
                new ParamItem(1, Param.Param.STLV, "Строка в формате TLV", "", 39999, new ParamItem[]{
                    new ParamItem(1, Param.Param.BYTEARRAY, "Атрибуты шрифта", StdParams.Fonts),
                    new ParamItem(2, Param.Param.BYTE, "Выравнивание", StdParams.Align),
                    new ParamItem(3, Param.Param.ENC866, "Текст", "Строка для печати...")
                })
            }),
            new CommandItem(49, Command.PRINT_NON_FISCAL_STRINGS, "Печать буфера форматированных строк", Group.Group.PRINTER, null),
            new CommandItem(56, Command.PRINT_BARCODE, "Напечатать QR-код", Group.Group.PRINTER, new ParamItem[]{
                new ParamItem(1, Param.Param.ENC866, "Строка для кодирования", "Hello world!")
            }),
            new CommandItem(47, Command.PRINT_CUT, "Отрезать бумагу", Group.Group.PRINTER, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "Частичный отрез", StdParams.YesNo)
            }),

            new CommandItem(98, Command.PFM_RESET_STATE, "Сброс состояния ФН(МГМ)", Group.Group.DEBUG, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "Код запроса", StdParams.DebugCode)
            }),

            //Настройки ККТ
            new CommandItem(201, Command.KKT_SETTINGS_DATETIME, "Дата/Время", Group.Group.SETTINGS, new ParamItem[]{
                new ParamItem(1, Param.Param.DATETIME, "Дата/Время", DateTime.Now, 30000)
            }),
            new CommandItem(202, Command.KKT_SETTINGS_NETWORK, "Сетевые настройки", Group.Group.SETTINGS, new ParamItem[]{
                new ParamItem(1, Param.Param.BYTE, "DHCP", StdParams.YesNo, 30001),
                new ParamItem(2, Param.Param.ENC866, "IP-адрес", "", 30002),
                new ParamItem(3, Param.Param.ENC866, "Маска подсети", "", 30003),
                new ParamItem(4, Param.Param.ENC866, "Шлюз по умолчанию", "", 30004),
                new ParamItem(400, Param.Param.LABEL, "Сохраненные настройки применятся после перезапуска устройства", string.Empty)
            }),
            new CommandItem(203, Command.KKT_SETTINGS_OFD, "Параметры ОФД", Group.Group.SETTINGS, new ParamItem[]{
                new ParamItem(1, Param.Param.ENC866, "IP-адрес", "192.168.121.10", 30005),
                new ParamItem(2, Param.Param.UINT16, "TCP-порт", "8512", 30006),
                new ParamItem(5, Param.Param.UINT16, "Интервал таймера ОФД (сек)", 300, 30009),
                new ParamItem(400, Param.Param.LABEL, "Сохраненные настройки применятся после перезапуска устройства", string.Empty)
            }),
            new CommandItem(206, Command.KKT_SETTINGS_PRINTER, "Настройки печати", Group.Group.SETTINGS, new ParamItem[]{
				new ParamItem(0, Param.Param.BYTE, "Модель печатающего устройства", StdParams.Printers, 30019),
				new ParamItem(1, Param.Param.BYTE, "Размер шрифта", StdParams.FontSize, 30015),
                new ParamItem(400, Param.Param.LABEL, "Для печатающих устройств с доступной функцией \"retract\"", string.Empty),
                new ParamItem(2, Param.Param.BYTE, "Выполнять \"retract\" чека открытия/закрытия смены", StdParams.YesNo, 30018),
                new ParamItem(450, Param.Param.LABEL, "Информационный отчет \"Денежные счетчики\"", string.Empty),
                new ParamItem(4, Param.Param.BYTE, "Выводить на печать перед закрытием смены", StdParams.YesNo, 30020),
                new ParamItem(3, Param.Param.MULTILINE, "Дополнительный текст на чеке", "", 30017),
                new ParamItem(500, Param.Param.LABEL, "Доп.текст будет напечатан ниже QR-кода", string.Empty)
            }),
            new CommandItem(301, Command.GET_MONEY_IN_CASH, "Запрос наличных(электронных) в кассе", Group.Group.MONEY, null),
            new CommandItem(302, Command.PRINT_CASH_MONEY_REPORT, "Печать денежных счетчиков", Group.Group.MONEY, null),
            new CommandItem(300, Command.RESET_MONEY_IN_CASH, "Сброс денежных счетчиков(инкассация)", Group.Group.MONEY, null)

        
    };

        /// <summary>
        /// Returns a new List on each call, holding every entry whose Group equals the argument.
        /// Adding to or removing from the result therefore leaves the catalog's own list untouched.
        /// A group with no matching entries gives an empty list, not null.
        /// </summary>
        public static List<CommandItem> FromGroup(Group.Group group)
        {
            // Where keeps source order, so for Group.Group.CLOSE the result is IDs 14, 101, 15 and
            // 100 in that order. That matches the begin, fill, form and cancel sequence as written
            // in the catalog.
            return commandList.Where(cmd => cmd.Group == group).ToList();
        }

        //Возвращает одну команду по ID
        public static CommandItem ByNumber(int commandID)
        {
            // First stops at the first entry with a matching ID and throws
            // InvalidOperationException when none matches. An ID absent from the catalog, such as
            // 19 or 22, therefore raises an exception instead of returning null. IDs taken from
            // catalog entries, for example those returned by FromGroup, always resolve.
            return commandList.First(cmd => cmd.ID == commandID);
        }
    }
}
