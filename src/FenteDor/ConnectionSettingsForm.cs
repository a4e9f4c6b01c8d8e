/*
 * Dialog that lets the user pick a COM port and baud rate. The constructor fills both lists from
 * its arguments and preselects the values held in Settings.Default, and OK writes the choices back
 * before closing.
 */
using System;
using System.Windows.Forms;
using FenteDor.Properties;

namespace FenteDor
{
    /// <summary>
    /// Выбор COM-порта и скорости. OK записывает их в Settings.Default.
    /// </summary>
    public partial class ConnectionSettingsForm : Form
    {
        public ConnectionSettingsForm(string[] portNames, int[] baudRates)
        {
            InitializeComponent();

            PortComboBox.Items.AddRange(portNames);
            PortComboBox.Text = Settings.Default.ComPort;

            foreach (var rate in baudRates)
            {
                BaudRateComboBox.Items.Add(rate);
            }
            // SelectedItem matches by value, so a stored rate that is not in baudRates leaves
            // nothing selected, and OK then keeps the old rate.
            BaudRateComboBox.SelectedItem = Settings.Default.BaudRate;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Settings.Default.ComPort = PortComboBox.Text;

            if (BaudRateComboBox.SelectedItem != null)
            {
                Settings.Default.BaudRate = (int)BaudRateComboBox.SelectedItem;
            }

            DialogResult = DialogResult.OK;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
