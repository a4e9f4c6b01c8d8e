using System.Linq;
using System.Text;

namespace FenteDor.Type
{
    /// <summary>
    /// Строки ККТ в кодовой странице 866 (ASCII входит в неё).
    /// </summary>
    public static class ASCII
    {
        /// <summary>
        /// Завершающие нулевые байты отбрасываются.
        /// </summary>
        public static string GetString(byte[] inBytes)
        {
            return Encoding.GetEncoding(866).GetString(inBytes).TrimEnd('\0');
        }

        /// <summary>
        /// Ровно width байт: короче - дополняется нулями, длиннее - обрезается.
        /// </summary>
        public static byte[] GetBytes(string inString, int width)
        {
            var bytes = ENC866.GetBytes(inString);
            return bytes.Concat(new byte[width]).Take(width).ToArray();
        }
    }
}
