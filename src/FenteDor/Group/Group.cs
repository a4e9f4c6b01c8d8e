/*
 * Command groups of the tree. Members take implicit values 0 to 15 in declaration order, so
 * reordering or inserting members changes those values.
 */
namespace FenteDor.Group
{
    /// <summary>
    /// Группы команд в дереве.
    /// </summary>
    public enum Group
    {
        SETTINGS,
        SETTINGS_DATETIME,
        SETTINGS_PRINT,
        SERVICE,
        REGISTER,
        CLOSE,
        SESSION,
        OPEN_SESSION,
        CLOSE_SESSION,
        RECEIPT,
        CORRECT,
        CACLUCATION,
        ARCHIVE,
        PRINTER,
        MONEY,
        DEBUG
    }
}
