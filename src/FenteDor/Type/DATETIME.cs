/*
 * Converts between DateTime and five bytes: year minus 2000, month, day, hour and minute. Seconds
 * are dropped.
 */
using System;

namespace FenteDor.Type
{
    public static class DATETIME
    {
        static readonly int YEAR = 2000;

        public static byte[] GetBytes(DateTime inDateTime)
        {
            // Years outside 2000 to 2255 wrap when cast to byte, so they do not round-trip.
            return new byte[] {(byte) (inDateTime.Year - YEAR), (byte) (inDateTime.Month), (byte) (inDateTime.Day),
                (byte) (inDateTime.Hour), (byte) (inDateTime.Minute) };
        }

        public static DateTime? GetDateTime(byte[] inBytes)
        {
            // A wrong length gives null. So do an out-of-range field and a null array, because the
            // thrown exception is caught.
            try
            {
                if (inBytes.Length == 5)
                {
                    return new DateTime(YEAR + inBytes[0], inBytes[1], inBytes[2], inBytes[3], inBytes[4], 0);
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        public static string GetString(byte[] inBytes)
        {
            DateTime? dt = GetDateTime(inBytes);
            if (dt != null)
            {
                return dt.Value.ToString("dd.MM.yyyy HH:mm");
            }
            return string.Empty;
        }
    }
}
