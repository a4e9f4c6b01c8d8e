/*
 * Converts between DateTime and 4-byte seconds-since-1970 values through UINT32, and formats such
 * values as a date.
 */
using System;

namespace FenteDor.Type
{
    /// <summary>
    /// Секунды с 01.01.1970, 4 байта, младший первым.
    /// </summary>
    public static class UNIXTIME
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        public static byte[] GetBytes(DateTime inDateTime)
        {
            // Fractional seconds are truncated and Kind is ignored, so 01.01.1970 00:01:30.7
            // becomes 90.
            return UINT32.GetBytes((int)(uint)(inDateTime - Epoch).TotalSeconds);
        }

        public static DateTime? GetDate(byte[] inBytes)
        {
            if (inBytes == null || inBytes.Length != 4)
            {
                return null;
            }

            return Epoch.AddSeconds(UINT32.GetInt(inBytes));
        }

        public static string GetString(byte[] inBytes)
        {
            var date = GetDate(inBytes);
            // Only the date part is shown, and a null or wrong-length array gives an empty string.
            return date != null ? date.Value.ToString("dd.MM.yyyy") : string.Empty;
        }
    }
}
