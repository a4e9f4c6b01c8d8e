/*
 * Encodes text with code page 866; null is encoded like an empty string and gives an empty array.
 */
using System.Text;

namespace FenteDor.Type
{
    public static class ENC866
    {
        public static byte[] GetBytes(string inString)
        {
            return Encoding.GetEncoding(866).GetBytes(inString ?? string.Empty);
        }
    }
}
