/*
 * Splits an unsigned 64-bit value into 8 bytes, lowest first; 0x0102 gives 02 01 followed by six
 * zero bytes.
 */
namespace FenteDor.Type
{
    public static class UINT64
    {
        /// <summary>
        /// 8 байт, младший первым.
        /// </summary>
        public static byte[] GetBytesLE(ulong inLong)
        {
            var result = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                result[i] = (byte)(inLong >> (8 * i));
            }
            return result;
        }
    }
}
