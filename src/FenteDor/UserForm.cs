/*
 * Startup dialog that chooses between the user and tax inspector roles; the caller reads
 * ReturnValue after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using FenteDor.User;

namespace FenteDor
{
    /// <summary>
    /// Выбор роли оператора при запуске.
    /// </summary>
    public partial class UserForm : Form
    {
        public UserForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Выбранная роль.
        /// </summary>
        public UserType ReturnValue
        {
            // User is checked by default, and this value ignores which button closed the dialog,
            // so Cancel still yields USER unless inspector was chosen.
            get { return InspectorRadioButton.Checked ? UserType.INSPECTOR : UserType.USER; }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
