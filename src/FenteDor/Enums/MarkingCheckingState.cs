/*
 * Byte-coded states of a marking-code check, each with Russian display text in its Description
 * attribute.
 */
using System.ComponentModel;

namespace FenteDor.Enums
{
    public enum MarkingCheckingState : byte
    {
        [Description("таблица проверки КМ переполнена")]
        TableKmOverflow = 0,
        [Description("Нет КМ на проверке")]
        NoKmToCheck = 1,
        /// <summary>
        /// Values 2 to 4 name the command the check has reached, in the order B1h, B5h, B6h.
        /// </summary>
        [Description("Передан КМ в команде B1h")]
        WAS_B1 = 2,
        [Description("Сформирован запрос о КМ при помощи команды B5h")]
        WAS_B5 = 3,
        [Description("Ответ получен и передан в ФН при помощи команды B6h")]
        WAS_B6 = 4,
    }
}
