/*
 * Checks a response frame the same way as CommandCRC.ResponseIsValid, with its own copy of the
 * start bytes, and extracts the payload. GetData does no checks of its own, so it expects a frame
 * that has already passed validation.
 */
using FenteDor.CRC;
using System;
using System.Linq;

namespace FenteDor.PesponseParser
{
    static class ResponseParser
    {
        private static readonly byte[] startBytes = new byte[] { 0xB6, 0x29 };

        public static bool IsValid(byte[] response)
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

        public static byte[] GetData(byte[] response)
        {
            // Skip(5) drops the two start bytes, the two length bytes and the byte at index 4,
            // which LoadingForm reads as an error code. Take(Length - 7) drops the two CRC bytes.
            // A 9-byte frame yields indexes 5 and 6.
            return response.Skip(5).Take(response.Length - 7).ToArray();
        }
    }
}
