/*
 * Byte codes for whether the ФН checked a marking code, and with what result.
 */
using System.ComponentModel;

namespace FenteDor.Enums
{
    public enum MarkingFiscalCheckResult : byte
    {
        [Description("КМ не был проверен в ФН")]
        NotChecked = 0x00,
        [Description("КМ проверен в ФН и результат проверки отрицательный")]
        Negative = 0x01,
        /// <summary>
        /// Positive is 0x03, not 0x02; casting 0x02 to this type gives an unnamed value.
        /// </summary>
        [Description("КМ проверен в ФН и результат проверки положительный")]
        Positive = 0x03,
    }
}
