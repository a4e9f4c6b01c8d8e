using System;
using System.Linq;

namespace FenteDor.Type
{
     class MONEY
    {
        public static byte[] GetBytes(decimal money)
        {
            // Amount is sent in hundredths, e.g. 12.34 becomes 1234; Convert.ToInt64 rounds any
            // remaining fraction to the nearest integer.
            return UINT64.GetBytesLE((UInt64)Convert.ToInt64(money*100));
        }

        public static byte[] GetBytes(float inFloat)
        {
            Convert.ToInt64(inFloat);
            decimal dec0 = Convert.ToDecimal(inFloat);
            decimal dec100 = Math.Round(dec0 * 100, 2, MidpointRounding.AwayFromZero);
            UInt64 u0 = (UInt64)dec100;
            double dbl0 = Math.Truncate(Convert.ToDouble(inFloat));
            double dbl1 = inFloat - dbl0;
            double dbl2 = Math.Truncate(Convert.ToDouble(inFloat * 100));
            Int64 i64 = (Int64)dbl2;
            UInt64 u1 = (UInt64)i64;
            double dbl3 = Math.Round(Convert.ToDouble(inFloat*100));
            // The amount rounded to hundredths is encoded: 0.53f * 100 is just below 53 as a float.
            return UINT64.GetBytesLE(u0);
        }

        public static byte[] GetBytes5(decimal inFloat)
        {
            // Cast truncates below hundredths before packing into a five-byte field.
            UInt64 u0 = (UInt64)(inFloat * 100);

            return UINT32.GetBytes5(u0).ToArray();
        }

        public static decimal GetFloat(byte[] inBytes)
        {
            // Field holds hundredths, so a raw 1234 reads back as 12.34.
            Decimal dec = UINT32.GetInt(inBytes);
            return dec / 100;
        }
    }
}
