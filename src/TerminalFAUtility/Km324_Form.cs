/*
 * Dialog that checks a printer on a chosen COM port at its current speed and then switches it to a
 * new speed. Connect and Accept both open the port at the selected current speed; Connect enables
 * the new-speed controls only when the printer sends anything back. Accept sends the speed change,
 * reopens communication at the new rate on the same port and treats a single 0x01 reply as
 * success. Both handlers call CheckParams first, so port, current speed and new speed must all be
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace TerminalFAUtility
{
    public partial class Km324_Form : Form
    {
        /// <summary>
        /// Instructions shown in the read-only text box: how to print the printer's test page
        /// showing its speed, and the cable needed.
        /// </summary>
        private readonly String text = "Текущую скорость KM324_HRS_V2 можно узнать выполнив следующее действия.\r\nПри включенном питании нажать кнопку ON/OFF, \r\nзатем дважды быстро нажать кнопку PAPER_FEED, \r\nзатем кнопку ON/OFF отпустить.\r\nБудет распечатана тестовая страница, на которой указана текущая скорость(заводские настрйоки 9600 бод)\r\nДля корректной работы данной модели ПУ рекомендуем выставить скорость 115200 Бод\r\n--------------------------------------\r\nДля выставления скорости ПУ необходимо подключить его интерфейсным кабелем RJ-12 - DB9 к ПК (распиновка в документации)";

        /// <summary>
        /// Speeds offered as the printer's current rate in cboRates.
        /// </summary>
        private int[] rates = new int[] {
            9600, 19200, 38400, 57600, 115200
        };

        /// <summary>
        /// Pairs each selectable new speed with the code sent in the speed-change command.
        /// </summary>
        List<RateNew> rates_new;

        private int rate_before;
        private RateNew rate_after;

        private string port_name;

        public Km324_Form()
        {
            InitializeComponent();
            textBox1.Text = text;
            rates_new = new List<RateNew>() {
                new RateNew() { BaudeRate = 115200, Code = 7 },
                new RateNew() { BaudeRate = 57600, Code = 6 },
                new RateNew() { BaudeRate = 38400, Code = 5 },
                new RateNew() { BaudeRate = 19200, Code = 4 },
                new RateNew() { BaudeRate = 9600, Code = 3 }    
            };
            // Port list is read once at construction, so ports added later do not appear until the
            // form is reopened.
            cboPorts.DataSource = SerialPort.GetPortNames();            
            cboRates.DataSource = rates;
            cboRatesNew.DataSource = rates_new;
            cboRatesNew.DisplayMember = "BaudeRate";
            cboRatesNew.ValueMember = "Code";
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (!CheckParams())
            {
                MessageBox.Show("Необходимо указать скорость и порт", "Print", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                using (SerialPort sp = new SerialPort(port_name, rate_before, Parity.None, 8, StopBits.One))
                {
                    sp.Open();
                    sp.ReadTimeout = 2000;
                    byte[] request = new byte[] { 0x1b, 0x49 };
                    sp.Write(request, 0, request.Length);
                    // The reply is read with ReadExisting after a fixed one-second wait, so only
                    // bytes that arrived by then count; an empty string means no answer.
                    Thread.Sleep(1000);
                    string version = sp.ReadExisting();
                    if (string.IsNullOrEmpty(version))
                    {
                        lbl_version.Text = "Ошибка!";
                        lbl_version.ForeColor = Color.Red;
                        btnAccept.Enabled = cboRatesNew.Enabled = false;
                    }
                    else
                    {
                        lbl_version.Text = version;
                        lbl_version.ForeColor = Color.Green;
                        btnAccept.Enabled = cboRatesNew.Enabled = true;
                    }                    
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка чтения-записи SerialPort", "Print", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }            
        }

        /// <summary>
        /// Copies the selections into the fields both handlers use; returns false when any of the
        /// three combo boxes has no selection.
        /// </summary>
        private bool CheckParams()
        {
            if (cboPorts.SelectedIndex == -1 || cboRates.SelectedIndex == -1 || cboRatesNew.SelectedIndex == -1)
            {
                return false;
            }

            port_name = cboPorts.SelectedItem.ToString();

            rate_before = (int)cboRates.SelectedItem;

            rate_after = ((RateNew)cboRatesNew.SelectedItem);

            return true;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (!CheckParams())
            {
                MessageBox.Show("Необходимо указать скорость и порт", "Print", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                using (SerialPort sp = new SerialPort(port_name, rate_before, Parity.None, 8, StopBits.One))
                {
                    sp.Open();
                    sp.ReadTimeout = 2000;

                    // Sets the high bit on the code, e.g. code 7 for 115200 gives 128 | 7 = 135
                    // (0x87).
                    var speedCode = (byte)(128 | rate_after.Code);

                    byte[] request = new byte[] { 0x1d, 0x42, speedCode };
                    sp.Write(request, 0, request.Length);
                    Thread.Sleep(500);

                    // Changing BaudRate on the open port makes the follow-up request travel at the
                    // new speed.
                    sp.BaudRate = rate_after.BaudeRate;

                    request = new byte[] { 0x1b, 0x73 };
                    sp.Write(request, 0, request.Length);
                    Thread.Sleep(500);

                    byte[] response = new byte[16];

                    // Waits up to the 2000 ms ReadTimeout for one byte; a timeout throws into the
                    // error box, while a byte other than 0x01 ends without any message.
                    int read_count = sp.Read(response, 0, 1);

                    if (read_count == 1 && response[0] == 0x01)
                    {
                        btnAccept.Enabled = cboRatesNew.Enabled = false;
                        MessageBox.Show("Скорость успешно установлена", "Print", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка чтения-записи SerialPort", "Print", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }         
        }

        private class RateNew
        {
            public int BaudeRate { get; set; }
            public byte Code { get; set; }
        }
    }
}
