/*
 * Drives the role dialog and the connection dialog through their private controls and click
 * handlers, and never shows them on screen. The role test checks that USER is the default and that
 * OK returns the chosen role. The connection test checks that only OK writes the chosen port and
 * rate into Settings.Default.
 */
using System.Windows.Forms;
using FenteDor;
using FenteDor.Properties;
using FenteDor.User;
using Xunit;

namespace TerminalFAUtility.Tests
{
    public class DialogTests
    {
        [Fact]
        public void RoleDialogReturnsThePickedRole()
        {
            using (var form = new UserForm())
            {
                // Before any choice the dialog already reports USER.
                Assert.Equal(UserType.USER, form.ReturnValue);
                Ui.Get<RadioButton>(form, "InspectorRadioButton").Checked = true;
                Ui.Click(form, "OkButton_Click");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(UserType.INSPECTOR, form.ReturnValue);
            }

            using (var form = new UserForm())
            {
                Ui.Click(form, "CancelButton_Click");
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        [Fact]
        public void ConnectionDialogSavesOnlyOnOk()
        {
            // Seeds the saved values so the test can see the form preselect them from
            // Settings.Default.
            Settings.Default.ComPort = "/dev/ttyS0";
            Settings.Default.BaudRate = 115200;

            using (var form = new ConnectionSettingsForm(new[] { "/dev/ttyS0", "/dev/ttyACM0" }, new[] { 9600, 115200 }))
            {
                var port = Ui.Get<ComboBox>(form, "PortComboBox");
                var rate = Ui.Get<ComboBox>(form, "BaudRateComboBox");
                Assert.Equal("/dev/ttyS0", port.Text);
                Assert.Equal(115200, rate.SelectedItem);

                port.Text = "/dev/ttyACM0";
                rate.SelectedItem = 9600;
                // Cancel must leave the saved port alone even though the combo boxes already show
                // new values.
                Ui.Click(form, "CancelButton_Click");
                Assert.Equal("/dev/ttyS0", Settings.Default.ComPort);

                // OK on the same form then saves both values the boxes hold.
                Ui.Click(form, "OkButton_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("/dev/ttyACM0", Settings.Default.ComPort);
                Assert.Equal(9600, Settings.Default.BaudRate);
            }
        }
    }
}
