using System.Windows.Forms;

namespace TerminalFAUtility
{
    //делегат для возможности добавления строки в список из другого потока
    delegate void ListBoxAddItemDelegate(ListBox listbox, string item);
}
