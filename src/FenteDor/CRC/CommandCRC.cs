/*
 * Computes a table-driven 16-bit CRC with polynomial 0x1021 and start value 0xFFFF, and uses it to
 * check response frames. A frame is two start bytes, a big-endian length at indexes 2 and 3, that
 * many bytes, then two CRC bytes. The CRC covers everything from the length field up to the CRC.
 * The static constructor fills the table before any checksum is computed.
 */
using System;
using System.Linq;
using System.Text;
using FenteDor.Command;
using FenteDor.PesponseParser;

namespace FenteDor.CRC
{
    public static class CommandCRC
    {
        public static readonly byte[] startBytes = new byte[] { 0xB6, 0x29 };
        const ushort polynom = 0x1021;

        /// <summary>
        /// Entry i holds the CRC remainder of byte i placed in the high half, so each input byte
        /// costs one lookup instead of eight shifts.
        /// </summary>
        private static ushort[] Table { get; set; } = new ushort[256];
        private static ushort InitialValue { get; set; } = 0xFFFF;

        static CommandCRC()
        {
            ushort temp, a;
            for (int i = 0; i < Table.Length; ++i)
            {
                temp = 0;
                a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    // The top bit of temp XOR a decides whether the polynomial is applied after
                    // the shift, so each byte is processed most significant bit first.
                    if (((temp ^ a) & 0x8000) != 0)
                        temp = (ushort)((temp << 1) ^ polynom);
                    else
                        temp <<= 1;
                    a <<= 1;
                }
                Table[i] = temp;
            }
        }

        public static byte[] ComputeCheckSumBytes(byte[] bytes)
        {
            ushort crc = ComputeCheckSum(bytes);
            // The byte order follows BitConverter, which puts the low CRC byte first on
            // little-endian machines, and ResponseIsValid compares the frame's last two bytes in
            // that order.
            return BitConverter.GetBytes(crc);
        }

        private static ushort ComputeCheckSum(byte[] bytes)
        {
            ushort crc = InitialValue;
            for (int i = 0; i < bytes.Length; ++i)
            {
                crc = (ushort)((crc << 8) ^ Table[((crc >> 8) ^ (0xff & bytes[i]))]);
            }
            return crc;
        }

        public static bool ResponseIsValid(byte[] response)
        {
            try
            {
                // 1) Проверка стартовых байт
                if ((response == null) || response.Length < 7
                    || response[0] != startBytes[0] || response[1] != startBytes[1])
                {
                    return false;
                }

                byte[] lenBytes = response.Skip(2).Take(2).ToArray();

                // 2) проверка длины
                int valueLength = lenBytes[0] << 8;
                valueLength |= lenBytes[1];

                // 3) CRC
                if (valueLength != (response.Length - 6))
                {
                    return false;
                }

                byte[] crcData = response.Skip(2).Take(response.Length - 4).ToArray();

                byte[] computedCRC = CommandCRC.ComputeCheckSumBytes(crcData);

                // 4) Проверка CRC
                if (computedCRC[0] != response[response.Length - 2] ||
                    computedCRC[1] != response[response.Length - 1])
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }

    }
}
