namespace FenteDor.Protocol
{
    /// <summary>
    /// Идентификатор группы настроек, передаваемый после кода команды.
    /// </summary>
    public enum SettingsID : byte
    {
    }
}
