namespace FenteDor.User
{
    /// <summary>
    /// Роль оператора. ALL - группа доступна всем ролям.
    /// </summary>
    public enum UserType
    {
        USER,
        INSPECTOR,
        ALL
    }
}
