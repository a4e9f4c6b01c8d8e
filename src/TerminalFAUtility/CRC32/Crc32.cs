/*
 * CRC-32 computed byte by byte with a 256-entry table that is built once, when the class is first
 * used.
 */
namespace TerminalFAUtility.CRC32
{
    /// <summary>
    /// CRC-32 с отражённым полиномом 0xEDB88320; результат инвертируется.
    /// </summary>
    public static class Crc32
    {
        private static readonly uint[] Table = CreateTable();

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
                table[i] = crc;
            }
            return table;
        }

        public static uint Compute(uint seed, byte[] data)
        {
            // The caller supplies the starting value and the result is inverted, so continuing
            // over more data needs Compute(~previous, next). Empty data returns ~seed.
            uint crc = seed;
            foreach (var b in data)
            {
                crc = (crc >> 8) ^ Table[(crc ^ b) & 0xFF];
            }
            return ~crc;
        }
    }
}
