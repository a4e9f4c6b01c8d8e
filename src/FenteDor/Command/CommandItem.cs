using FenteDor.Param;
using FenteDor.Group;
using FenteDor.Protocol;
namespace FenteDor.Command
{
    /// <summary>
    /// Описывает отдельную команду протокола
    /// </summary>
    public class CommandItem
    {
        public int ID { get; private set; }
        public Command CmdType { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// Identity, type, name and group are set only by the constructor and never change
        /// afterwards.
        /// </summary>
        public Group.Group Group { get; private set; }
        /// <summary>
        /// Список параметров
        /// </summary>
        public ParamItem[] Params { get; set; }

        /// <summary>
        /// Описывает отдельную команду протокола
        /// </summary>
        /// <param name="id">Id команды</param>
        /// <param name="commandType">Тип команды</param>
        /// <param name="cmdName">Наименование команды</param>
        /// <param name="group">Группа команды</param>
        /// <param name="prams">Параметры команды</param>
        public CommandItem(int id, Command commandType, string cmdName, Group.Group group, ParamItem[] prams = null) 
        {
            this.ID = id;
            this.CmdType = commandType;
            this.Name = cmdName;
            this.Group = group;
            // Params stays null when the argument is omitted, not an empty array, so check for
            // null before iterating.
            this.Params = prams; 
        }
    }

    /// <summary>
    /// A command that also carries a SettingsID on top of the base command fields.
    /// </summary>
    public class CommandSettingsItem : CommandItem
    {
        public SettingsID SetID { get; private set; }

        public CommandSettingsItem(int id, Command commandType, SettingsID setId, string cmdName, Group.Group group, ParamItem[] prams = null)
            : base(id, commandType, cmdName, group, prams)
        {
            SetID = setId;
        }
    }
}
