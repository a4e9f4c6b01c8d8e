using System.Windows.Forms;

namespace TerminalFAUtility
{
    //делегат для возможности изменения доступности кнопки из другого потока
    delegate void ButtonSetEnableDelegate(Button button, bool enabled);
}
