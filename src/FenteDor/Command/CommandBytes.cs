namespace FenteDor.Command
{
    /// <summary>
    /// Коды команд выгрузки прошивки в виде байтов.
    /// </summary>
    public static class CommandBytes
    {
        public const byte GetFileSize = (byte)Command.GET_FIRMWARE_SIZE;
        public const byte GetFirmware = (byte)Command.GET_FIRMWARE_BLOCK;
    }
}
