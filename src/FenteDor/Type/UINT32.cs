/*
 * Packs and unpacks little-endian unsigned integers. GetBytes writes four bytes and GetBytes5 the
 * low five. GetInt reads any length, starting from the last, most significant byte. For {0x01,
 * 0x02}, GetInt gives 0x0201 and GetIntBE_2 gives 0x0102.
 */
using System;
using System.Linq;

namespace FenteDor.Type
{
    public static class UINT32
    {
        public static byte[] GetBytes(int inInt)
        {
            return new byte[] { (byte)inInt, (byte)(((uint)inInt >> 8) & 0xFF), 
                (byte)(((uint)inInt >> 16) & 0xFF), (byte)(((uint)inInt >> 24) & 0xFF) };
        }
        public static byte[] GetBytes5(ulong inInt)
        {
            byte[] result = new byte[5];
            for (int i = 0; i < 5; i++)
            {
                result[i] = (byte)(inInt & 0xFF);
                inInt >>= 8;
            }
            return result;
        }
        public static ulong GetInt(byte[] data)
        {
            ulong result = 0;
            for (int i = data.Length - 1; i >= 0; i--)
        	{
                result = (result << 8) | data[i];
	        }
            return result;
        }

        public static ulong GetIntBE(byte[] data)
        {
            // Reverses the caller's array in place, so the passed array ends up reversed;
            // GetIntBE_2 reads big-endian without touching its input.
            Array.Reverse(data);
            return GetInt(data);
        }

        public static ulong GetIntBE_2(byte[] data)
        {
            ulong result = 0;
            for (int i = 0; i < data.Length; i++)
            {
                result = (result << 8) | data[i];
            }

            return result;
        }
    }
}
