/*
 * Dialog holding one checkbox; UseMtsData reads and writes its state, and OK or Cancel set the
 * matching DialogResult.
 */
using System;
using System.Windows.Forms;

namespace TerminalFAUtility
{
    public partial class MtsForm : Form
    {
        public MtsForm()
        {
            InitializeComponent();
        }

        public bool UseMtsData { get { return this.chUseMtsData.Checked; } set { this.chUseMtsData.Checked = value; } }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
