using FenteDor.User;

namespace FenteDor.Group
{
    /// <summary>
    /// Группа команд: идентификатор, заголовок и роль, которой она доступна.
    /// </summary>
    public class GroupItem
    {
        public Group ID { get; private set; }
        public string Name { get; private set; }
        public UserType User { get; private set; }

        public GroupItem(Group id, string name, UserType user)
        {
            ID = id;
            Name = name;
            User = user;
        }
    }
}
