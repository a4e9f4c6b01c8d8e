/*
 * Byte levels of how full a storage area is, rising from 0x00 to 0x04 as it fills.
 */
using System.ComponentModel;

namespace FenteDor.Enums
{
    public enum MarkingMemoryWarning : byte
    {
        /// <summary>
        /// Percent50 means below 50%, as its Description says, not exactly 50%.
        /// </summary>
        [Description("Область заполнена < 50%")]
        Percent50 = 0x00,
        [Description("Область от 50 до 80%")]
        Percent_50_80 = 0x01,
        [Description("Область от 80 до 90%")]
        Percent_80_90 = 0x02,
        [Description("Область заполнена > 90%")]
        Percent_90_Plus = 0x03,
        /// <summary>
        /// At this last level no new notifications can be formed.
        /// </summary>
        [Description("Область полностью заполнена, формирование новых уведомлений невозможно")]
        Percent_100 = 0x04,
    }
}
