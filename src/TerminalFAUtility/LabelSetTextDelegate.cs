using System.Windows.Forms;

namespace TerminalFAUtility
{
    //делегат для возможности изменения текста метки из другого потока
    delegate void LabelSetTextDelegate(Label label, string text);
}
