using System.Windows.Forms;

namespace TerminalFAUtility
{
    //делегат для возможности изменения позиции индикатора из другого потока
    delegate void ProgressBarSetPositionDelegate(ProgressBar progress, int value);
}
