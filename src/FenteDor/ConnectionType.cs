/*
 * Byte enum of the two link kinds, each with Description display text.
 */
using System.ComponentModel;

namespace FenteDor
{
    public enum ConnectionType : byte
    {
        [Description("RS-232")] RS_232 = 0,
        [Description("Ethernet(TCP/IP)")] TCP_IP = 1,
    }
}
