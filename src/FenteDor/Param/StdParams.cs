using System;
using System.Collections.Generic;

namespace FenteDor.Param
{
    /// <summary>
    /// Стандартные параметры для выпадающих списков 
    /// </summary>
    public static class StdParams
    {
        // СПИСОК ПАРАМЕТРОВ
        /// <summary>
        /// Коды Ответов ОФД
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<Int32, string> OfdAnswerCode = new Dictionary<Int32, string> {  {0x00, "Подтверждение успешного приема документа оператором"},
                                                                                                                                        {11, "Неисправимая ошибка. Содержание документа не распознано"},
                                                                                                                                        {14, " Ошибка форматно-логического контроля при обработке документа"},
                                                                                                                                    }; 
        /// <summary>
        /// Состав признаков платежа (по документации 1.2)
        /// </summary>
        public static readonly Dictionary<int,string> PaymentTag = new Dictionary<int, string>{ {4, "Полный расчет"},
                                                                                                {1, "Предоплата 100%"},
                                                                                                {2, "Предоплата"},
                                                                                                {3, "Аванс"},
                                                                                                {5,"Частичный расчет и кредит"},
                                                                                                {6, "Передача в кредит"},
                                                                                                {7, "Оплата кредита"}
                                                                                              };
        /// <summary>
        /// Признак предмета расчета (по документации 1.2)
        /// </summary>
        public static readonly Dictionary<int, string> PaymentSubjectTag = new Dictionary<int, string> { { 1, "Товар" },
                                                                                                            { 2, "Подакцизный товар" },
                                                                                                            { 3, "Работа" },
                                                                                                            { 4, "Услуга" },
                                                                                                            { 5, "Ставка азартной игры"},
                                                                                                            { 6, "Выигрыш азартной игры" },
                                                                                                            {7, "Лотерейный билет" },
                                                                                                            {8, "Выигрыш лотереи" },
                                                                                                            {9, "Предоставление РИД" },
                                                                                                            {10, "Выплата" },
                                                                                                            {11, "Составной предмет расчета" },
                                                                                                            {12, "Иной предмет расчета" }  };
        /// <summary>
        /// Список для выпадающей таблицы с причинами перерегистрации
        /// </summary>
        public static readonly Dictionary<int, string> ChangeRegistrationReason = new Dictionary<int, string> { { 0, "Замена фискального накопителя" },
                                                                                                                { 1, "Замена оператора фискальных данных" },
                                                                                                                { 2, "Изменение наименования пользователя контрольно-кассовой техники" },
                                                                                                                { 3, "Изменение адреса и (или) места установки (применения) контрольно-кассовой техники" },
                                                                                                                { 4, "Перевод ККТ из автономного режима в режим передачи данных" },
                                                                                                                { 5, "Перевод ККТ из режима передачи данных в автономный режим" },
                                                                                                                { 6, "Изменение версии модели ККТ" },
                                                                                                                { 7, "Изменениями перечня систем налогообложения, применяемых при осуществлении расчетов" },
                                                                                                                { 8, "Изменениями номера автоматического устройства для расчетов, в составе которого применяется ККТ" },
                                                                                                                { 9, "Перевод ККТ из автоматического режима в неавтоматический режим (осуществление расчетов кассиром)" },
                                                                                                                { 10, "Перевод ККТ из неавтоматического режима (осуществление расчетов кассиром) в автоматический режим" },
                                                                                                                { 11, "Перевод ККТ из режима не позволяющего формировать БСО в режим позволяющий формировать БСО" },
                                                                                                                { 12, "Перевод ККТ из режима позволяющего формировать БСО в режим не позволяющий формировать БСО" },
                                                                                                                { 13, "Перевод ККТ из режима расчетов в сети Интернет (позволяющего не печатать кассовый чек и БСО) в режим позволяющий печатать кассовый чек и БСО" },
                                                                                                                { 14, "Перевод ККТ из режима позволяющего печатать кассовый чек и БСО в режим расчетов в сети Интернет (позволяющего не печатать кассовый чек и БСО)" },
                                                                                                                { 15, "Перевод ККТ из режима, позволяющего оказывать услуги платежного агента (субагента) или банковского платежного агента в режим, не позволяющий оказывать услуги платежного агента (субагента) или банковского платежного агента" }};
        /// <summary>
        /// Список сообщений от оператора ОФД
        /// </summary>
        public static readonly Dictionary<int, string> OperatorMessage = new Dictionary<int, string> {  { 1, "Ошибка ФЛК" },
                                                                                                        { 6, "Треб. настр. ККТ" },
                                                                                                        { 7, "ОФД аннулирован" }
                                                                                                     };
        /// <summary>
        /// Тип коррекции
        /// </summary>
        public static readonly Dictionary<int, string> CorrectionType = new Dictionary<int, string> { {0, "Cамостоятельно"},
                                                                                                       {1, "По предписанию"}
                                                                                                    };
        /// <summary>
        /// Выбор "ДА"/"НЕТ"
        /// </summary>
        public static readonly Dictionary<int, string> YesNo = new Dictionary<int, string> { {0, "Нет"},
                                                                                                       {1, "Да"}
                                                                                                    };
        /// <summary>
        /// Вывод на печать отчета о регистрации/сессии
        /// </summary>
        public static readonly Dictionary<int, string> PrintSessionDoc = new Dictionary<int, string> { {0, "Печатать отчет"},
                                                                                                       {1, "Без печати отчета"}
                                                                                                    };
        /// <summary>
        /// Код режима
        /// </summary>
        public static readonly Dictionary<int, string> DebugCode = new Dictionary<int, string> { { 0x16, "Полная очистка архива и перевод ФН в фазу жизни «Готовность к фискализации»" }
                                                                                                    };
        /// <summary>
        /// Выравнивание текста
        /// </summary>
        public static readonly Dictionary<int, string> Align = new Dictionary<int, string> { { 0x00, "По левому краю" },
                                                                                              { 0x01, "По центру" },
                                                                                              { 0x02, "По правому краю" }
                                                                                            };

        /// <summary>
        /// ФФД
        /// </summary>
        public static readonly Dictionary<int, string> FfdVersion = new Dictionary<int, string> { { 0x02, "1.05" },
                                                                                                   { 0x03, "1.1" }                                                                                              
                                                                                                    };
        /// <summary>
        /// Режим работы
        /// </summary>
        public static readonly Dictionary<int, string> ReportType = new Dictionary<int, string> { { 0, "Регистрация КТТ" },
                                                                                                { 1, "Перерегистрация ККТ в связи с заменой ФН" },
                                                                                                 { 2, "Перерегистрация ККТ без замены ФН" }
                                                                                            };

        /// <summary>
        /// Режимы работы ККТ
        /// </summary>
        public static readonly Dictionary<int, string> WorkMode = new Dictionary<int, string> { { 1, "Шифрование" },
                                                                                                { 2, "Автономный режим" },
                                                                                                { 8, "Применение в сфере услуг" }
                                                                                            };

        /// <summary>
        /// Режим расчетов по ФФД 1.x
        /// </summary>
        public static readonly Dictionary<int, string> PaymentAgent = new Dictionary<int, string> { { 0, "Не является платежным агентом" },
                                                                                            { 1, "Банковский платежный агент" },
                                                                                            { 2, "Банковский платежный субагент" },
                                                                                            { 4, "Платежный агент" },
                                                                                            { 8, "Платежный субагент" },
                                                                                            { 16, "Поверенный" },
                                                                                            { 32, "Комиссионер" },
                                                                                            { 64, "Агент" }};
        /// <summary>
        /// Банковский платежный агент=1; Банковский платежный субагент=2; Платежный агент = 4; Платежный субагент = 8; Поверенный = 16 (0x10);
        /// Комиссионер = 32 (0x20); Агент = 64 (0x40);
        /// </summary>
        public static readonly Dictionary<int, string> PaymentAgentFlags = new Dictionary<int, string> { 
                                                                                            { 1, "Банковский платежный агент" },
                                                                                            { 2, "Банковский платежный субагент" },
                                                                                            { 4, "Платежный агент" },
                                                                                            { 8, "Платежный субагент" },
                                                                                            { 16, "Поверенный" },
                                                                                            { 32, "Комиссионер" },
                                                                                            { 64, "Агент" }};
        /// <summary>
        ///0 – Банковский платежный агент;
        ///1 – Банковский платежный субагент;
        ///2 – Платежный агент;
        ///3 – Платежный субагент;
        ///4 – Поверенный;
        ///5 – Комиссионер;
        ///6 – Агент             
        /// </summary>
        public static readonly Dictionary<int, string> PaymentAgentBits = new Dictionary<int, string> { 
                                                                                                { 0, "Банковский платежный агент" },
                                                                                                { 1, "Банковский платежный субагент" },
                                                                                                { 2, "Платежный агент" },
                                                                                                { 3, "Платежный субагент" },
                                                                                                { 4, "Поверенный" },
                                                                                                { 5, "Комиссионер" },
                                                                                                { 6, "Агент" }};
        /// <summary>
        /// Начертания шрифта
        /// </summary>
        public static readonly Dictionary<int, string> Fonts = new Dictionary<int, string> { {0x8, "Расширенный режим" },
                                                                                            {0x10, "Увеличенная высота символов"},
                                                                                            {0x20, "Увеличенная ширина символов"},
                                                                                            {0x40, "Курсив"},
                                                                                            {0x80, "Подчеркнуый текст"}
                                                                                            };

        //--Типы операций и чеков--//
        /// <summary>
        /// Возможные значения признаков расчета
        /// </summary>
        public static readonly Dictionary<int, string> OperType = new Dictionary<int, string> { {1, "Приход" },
                                                                                        {2, "Возврат прихода"},
                                                                                        {3, "Расход"},
                                                                                        {4, "Возврат расхода"},
                                                                                        };
        /// <summary>
        /// Возможные значения признаков расчета для чеков коррекции
        /// </summary>
        public static readonly Dictionary<int, string> OperTypeComingCorrection = new Dictionary<int, string> { {1, "Приход" },
                                                                                        {3, "Расход"},
                                                                                        };

        /// <summary>
        /// Возможные режимы регистрации ККТ
        /// </summary>
        public static Dictionary<int, string> ReRegistrationReason = new Dictionary<int, string> { { 1, "Замена ФН"},
                                                                                                    { 2, "Замена ОФД"},
                                                                                                    { 3, "Изменение реквизитов"},
                                                                                                    { 4, "Изменение настроек ККТ (одновременное изменение реквизитов и ОФД)"}                                                                                                    
                                                                                                };

        /// <summary>
        /// Тип чека с признаком расчета корректирующее
        /// </summary>
        public static Dictionary<int, string> CorrectionTypes = new Dictionary<int, string> { {0, "Самостоятельная операция"},
                                                                                              {1, "Операция по предписанию"}
                                                                                            }; 
        /// <summary>
        /// Типы режимов налогообложения. Документация 2.0.2
        /// </summary>
        public static readonly Dictionary<int, string> TaxationBits = new Dictionary<int, string>
                                                                  {
                                                                        { 0, "Общая" },
                                                                        { 1, "Упрощенная доход" },
                                                                        { 2, "Упрощенная доход минус расход" },
                                                                        { 3, "Единый налог на вмененный доход" },
                                                                        { 4, "Единый сельскохозяйственный налог" },
                                                                        { 5, "Патентная система налогообложения" }
                                                                  };
        /// <summary>
        /// Типы режимов налогообложения. Документация 2.4.5
        /// </summary>
        public static readonly Dictionary<int, string> TaxationFlags = new Dictionary<int, string>
                                                                  {
                                                                        { 1, "Общая" },
                                                                        { 2, "Упрощенная доход" },
                                                                        { 4, "Упрощенная доход минус расход" },
                                                                        { 8, "Единый налог на вмененный доход" },
                                                                        { 16, "Единый сельскохозяйственный налог" },
                                                                        { 32, "Патентная система налогообложения" }

                                                                  };


        // Ставка НДС. В таблице 5.
        public static readonly Dictionary<int, string> NDS = new Dictionary<int, string>
                                                        { 
                                                           { 1, "ставка НДС 18%" },
                                                           { 2, "ставка НДС 10%" },
                                                           { 3, "ставка НДС расч. 18/118." },
                                                           { 4, "ставка НДС расч. 10/110" },
                                                           { 5, "ставка НДС 0%" },
                                                           { 6, "НДС не облагается" }
                                                        };

        // Способ расчета. В таблице 4.
        public static readonly Dictionary<int, string> CalcMethods = new Dictionary<int, string>
                                                                  {
                                                                        { 4, "Полный расчет (в момент оказания услуги)" },
                                                                        { 1, "Полная предоплата" },
                                                                        { 2, "Частичная предоплата" },
                                                                        { 3, "Аванс" },
                                                                        { 5, "Частичный расчет и кредит" },
                                                                        { 6, "Передача в кредит" },
                                                                        { 7, "Оплата кредита" }
                                                                  };

        // Признак предмета расчета. В таблице 31.
        public static readonly Dictionary<int, string> PriznakPredmeta = new Dictionary<int, string>
                                                        { 
                                                           { 1, "ТОВАР" },
                                                           { 3, "РАБОТА" },
                                                           { 4, "УСЛУГА" },
                                                           { 9, "ПРЕДОСТАВЛЕНИЕ РИД" },
                                                           { 10, "ПЛАТЕЖ/ВЫПЛАТА(аванс,задаток,кредит и т.п.)" },
                                                           { 11, "АГЕНТСКОЕ ВОЗНАГРАЖДЕНИЕ" },
                                                           { 12, "СОСТАВНОЙ ПРЕДМЕТ РАСЧЕТА" },
                                                           { 13, "ИНОЙ ПРЕДМЕТ РАСЧЕТА" }
                                                        };

        // НДС расчитывать с: 0 - от итога, 1 - от вознаграждения.
        public static readonly Dictionary<int, string> NDS_CALC = new Dictionary<int, string>
                                                        { 
                                                           { 0, "с суммы ИТОГА"},
                                                           { 1, "с суммы ВОЗНАГРАЖДЕНИЯ" }
                                                        };

        //Формат чека. Документация 2.3.3
        public static readonly Dictionary<int, string> FontSize = new Dictionary<int, string>
                                                        { 
                                                                { 0, "Обычный" },
                                                                { 1, "Уменьшенный" }
                                                        };
        //Ширина бумаги. Документация 2.3.3
        public static readonly Dictionary<int, string> PaperSize = new Dictionary<int, string>
                                                        { 
                                                                { 0, "80 мм" },
                                                                 { 1, "57 мм" }                                                                 
                                                        };
        //Скорость передачи по порту принтера. Документация 2.3.3
        public static readonly Dictionary<int, string> PrinterSpeed = new Dictionary<int, string>
                                                        { 
                                                                {9600, "9600 бод" },
                                                                {19200, "19200 бод" },
                                                                {38400, "38400 бод" },
                                                                {57600, "57600 бод" },
                                                                {115200, "115200 бод" }                                                                
                                                        };

        /// <summary>
        /// Printer models offered on the form, keyed by a code from 0 to 7. Code 0 asks for
        /// automatic detection instead of a fixed model. Unlike Fonts, WorkMode, PaymentAgentFlags
        /// or TaxationFlags, whose keys are single bits that can be combined, these codes are plain
        /// sequential values and only one applies at a time. A selection yields the key, and the
        /// text is only for display. Renaming an entry therefore leaves the selected code
        /// unchanged, while renumbering changes what a saved or sent selection means. The field is
        /// static readonly, so it cannot be reassigned. The dictionary itself can still gain or
        /// lose entries at run time, and every list built from it afterwards would see that.
        /// </summary>
        public static readonly Dictionary<int, string> Printers = new Dictionary<int, string>
                                                        { 
                                                            {0, "Автоопределение"},
                                                            {1, "Custom VKP-80"},
                                                            {2, "Custom TG-2480"},
                                                            {3, "Citizen CTS-2000"},
                                                            {4, "Citizen PPU-700"},
                                                            {5, "Star TSP(ESC/POS)"},
                                                            {6, "Star TUP(ESC/POS)"},
                                                            {7, "Epson EU-422"}
                                                        };
    }
}
