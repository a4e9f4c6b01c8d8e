/*
 * Decodes three bytes (years after 2000, month, day) into a DateTime, or formats them as
 * dd.MM.yyyy text; input it cannot decode gives null or an empty string.
 */
using System;

namespace FenteDor.Type
{
    public static class DATE
    {
        private static readonly int YEAR = 2000;

        public static DateTime? GetDate(byte[] inBytes)
        {
            try
            {
                if (inBytes.Length == 3)
                {
                    // Bytes 24, 3, 15 give 15 March 2024; an invalid month or day throws and is
                    // turned into null.
                    return new DateTime(YEAR + inBytes[0], inBytes[1], inBytes[2]);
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
            var date = GetDate(inBytes);
            if (date != null)
            {
                return date.Value.ToString("dd.MM.yyyy");
            }
            
            return string.Empty;

        }
    }
}
