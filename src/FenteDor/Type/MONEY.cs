/*
 * Encodes money amounts as whole hundredths into little-endian bytes through the UINT64 and UINT32
 * helpers, and decodes hundredths back into a decimal.
 */
using System;
using System.Linq;

namespace FenteDor.Type
{
     class MONEY
    {
        public static byte[] GetBytes(decimal money)
        {
            // Convert.ToInt64 rounds to nearest even, so 12.345 becomes 1234 hundredths.
            return UINT64.GetBytesLE((UInt64)Convert.ToInt64(money*100));
        }

        public static byte[] GetBytes(float inFloat)
        {
            decimal amount = Convert.ToDecimal(inFloat);
            decimal hundredths = Math.Round(amount * 100, 2, MidpointRounding.AwayFromZero);
            // The amount rounded to hundredths is encoded: 0.53f * 100 is just below 53 as a float.
            return UINT64.GetBytesLE((UInt64)hundredths);
        }

        public static byte[] GetBytes5(decimal money)
        {
            // The cast truncates instead: 12.349 gives 1234.
            UInt64 hundredths = (UInt64)(money * 100);

            return UINT32.GetBytes5(hundredths).ToArray();
        }

        public static decimal GetFloat(byte[] inBytes)
        {
            Decimal dec = UINT32.GetInt(inBytes);
            // Divides the hundredths back into currency units, so 1234 becomes 12.34.
            return dec / 100;
        }
    }
}
