namespace FenteDor.Param
{
    /// <summary>
    /// Тип параметра команды: определяет контрол ввода и кодирование значения.
    /// </summary>
    public enum Param
    {
        BYTE,
        BYTEARRAY,
        ENC866,
        MULTILINE,
        ASCII12,
        ASCII20,
        STLV,
        LABEL,
        MONEY,
        MONEY5,
        FLOAT,
        UINT8,
        UINT16,
        UINT32,
        UINT40,
        DATE,
        DATETIME,
        UNIXTIME
    }
}
