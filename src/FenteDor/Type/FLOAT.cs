/*
 * Encodes a decimal as a power byte followed by an integer mantissa. The value is multiplied by 10
 * until its fraction is gone, so 12.34 becomes power 2 and mantissa 1234.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteDor.Type
{
    class FLOAT
    {
        public static byte[] GetBytes(decimal floatValue)
        {
            decimal floatValueCopy = floatValue;
            int powerCounter = 0;
            while (floatValueCopy - Math.Truncate(floatValueCopy) > 0)
            {
                floatValueCopy *= 10;
                powerCounter++;
            }
            long floatInt = (long)floatValueCopy;
            List<byte> result = new List<byte>();
            result.Add((byte)powerCounter);
            result.AddRange(UINT64.GetBytesLE((ulong)floatInt));
            return result.ToArray();
        }


        public static float GetFloat(byte[] inBytes)
        {
            int power = inBytes[0];
            ulong floatNumber = UINT32.GetInt(inBytes.Skip(1).ToArray());
            // Reads the mantissa little-endian from the bytes after the power and divides it by 10
            // to that power: {2, 0xD2, 0x04} gives 1234 / 100.
            return (float)( (int)floatNumber / Math.Pow(10, power) );
        }
    }
}
