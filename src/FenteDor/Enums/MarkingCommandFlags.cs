/*
 * Bit flags for marking commands, one bit per command, so several can be OR-ed into one byte.
 */
using System.ComponentModel;

namespace FenteDor.Enums
{
    public enum MarkingCommandFlags : byte
    {
        [Description("B1")] B1 = 0x01,
        [Description("B2")] B2 = 0x02,
        [Description("B3")] B3 = 0x04,
        [Description("B5")] B5 = 0x08,
        [Description("B6")] B6 = 0x10,
        [Description("B7_1")] B7_1 = 0x20,
        [Description("B7_2")] B7_2 = 0x40,
        /// <summary>
        /// B7_3 takes the top bit, 0x80, so all eight bits of the byte are used.
        /// </summary>
        [Description("B7_3")] B7_3 = 0x80
    }
}
