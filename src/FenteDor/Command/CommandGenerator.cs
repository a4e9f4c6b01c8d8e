using System.Collections.Generic;
using FenteDor.CRC;

namespace FenteDor.Command
{
    /// <summary>
    /// Собирает кадр запроса: B6 29, длина (2 байта, старший первым), команда, данные, CRC.
    /// </summary>
    public class CommandGenerator
    {
        public byte[] GetCommand(byte command, byte[] data = null)
        {
            var body = new List<byte> { command };

            if (data != null)
            {
                body.AddRange(data);
            }

            var frame = new List<byte> { (byte)(body.Count >> 8), (byte)body.Count };
            frame.AddRange(body);
            // CRC считается по длине, команде и данным, без стартовых байтов.
            frame.AddRange(CommandCRC.ComputeCheckSumBytes(frame.ToArray()));
            frame.InsertRange(0, CommandCRC.startBytes);

            return frame.ToArray();
        }

        public byte[] GetSettingsCommand(byte command, byte settingsId, byte[] data)
        {
            var body = new List<byte> { settingsId };

            if (data != null)
            {
                body.AddRange(data);
            }

            return GetCommand(command, body.ToArray());
        }
    }
}
