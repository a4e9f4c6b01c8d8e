/*
 * Holds one fixed, shared table of command groups. Each entry pairs a Group value with a Russian
 * display name and a UserType, and All hands out that table.
 */
using System.Collections.Generic;
using FenteDor.User;

namespace FenteDor.Group
{
    public static class GroupList
    {
        /// <summary>
        /// Built once, when the class is first used. Every entry uses UserType.USER except
        /// CACLUCATION and ARCHIVE, which use UserType.ALL.
        /// </summary>
        private static List<GroupItem> groupList = new List<GroupItem>
        {
            new GroupItem(Group.SETTINGS, "Настройки ККТ", UserType.USER),
            new GroupItem( Group.SERVICE, "Запросы состояния ККТ", UserType.USER),
            new GroupItem( Group.REGISTER, "Регистрация/перерегистрация ККТ", UserType.USER),
            new GroupItem( Group.CLOSE, "Закрытие ФН", UserType.USER),
            new GroupItem( Group.SESSION, "Параметры смены", UserType.USER),
            new GroupItem( Group.OPEN_SESSION, "Открытие смены", UserType.USER ),
            new GroupItem( Group.CLOSE_SESSION, "Закрытие смены", UserType.USER ),
            new GroupItem( Group.RECEIPT, "Формирование кассового чека/БСО", UserType.USER ),
            new GroupItem( Group.CORRECT, "Формирование чека коррекции/БСО коррекции", UserType.USER ),
            new GroupItem( Group.CACLUCATION, "Формирование отчета о состоянии расчетов", UserType.ALL ),
            new GroupItem( Group.ARCHIVE, "Получение данных из архива ФН", UserType.ALL ),
            new GroupItem( Group.PRINTER, "Работа с принтером", UserType.USER ),
            new GroupItem( Group.MONEY, "Денежные счетчики", UserType.USER),
            new GroupItem( Group.DEBUG, "Отладочные команды", UserType.USER )
        };

        /// <summary>
        /// Returns the stored list itself, not a copy, so adding or removing items through the
        /// result changes what every later caller sees.
        /// </summary>
        public static List<GroupItem> All()
        {
            return groupList;
        }
    }
}
