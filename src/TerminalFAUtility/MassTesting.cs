using System.Windows.Forms;

namespace TerminalFAUtility
{
    /// <summary>
    /// Окно массового тестирования. Содержимое в этой версии программы не задано.
    /// </summary>
    public partial class MassTesting : Form
    {
        public MassTesting()
        {
            InitializeComponent();
        }
    }
}
