using System.Windows.Forms;

namespace TerminalFAUtility
{
    //делегат для возможности изменения видимости графических элементов из другого потока
    delegate void SetVisibilityControlDelegate(Control control, bool visible);
}
