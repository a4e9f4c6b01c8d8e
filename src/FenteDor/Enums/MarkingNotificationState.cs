/*
 * Byte states of notification forming: not forming, begun, or blocked.
 */
using System.ComponentModel;

namespace FenteDor.Enums
{
    public enum MarkingNotificationState : byte
    {
        [Description("уведомление не формируется")]
        No = 0x00,
        [Description("начато формирование уведомления")]
        Begin = 0x01,
        /// <summary>
        /// Blocked differs from No: forming is halted because temporary storage overflowed.
        /// </summary>
        [Description("формирование уведомлений заблокировано из-за переполнения области временного хранения")]
        Blocked = 0x02,
    }
}
