using System.Linq;

namespace FenteDor.Type
{
    public static class BYTES
    {
        /// <summary>
        /// Шестнадцатеричные байты через пробел: {0x0A, 0xFF} даёт "0A FF".
        /// </summary>
        public static string GetString(byte[] inBytes)
        {
            return string.Join(" ", inBytes.Select(b => b.ToString("X2")));
        }
    }
}
