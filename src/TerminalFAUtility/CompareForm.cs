/*
 * Dialog that compares a firmware image from a file with one read from the device. Each load
 * stores its bytes, then LoadPair rebuilds the shared FirmwareRowManager from whatever data is
 * present, fills the two lists, and shows the result once the manager reports Ready. The arrow
 * buttons step through the differing rows of the longer image and select the same index in both
 * lists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TerminalFAUtility.Differ;

namespace TerminalFAUtility
{
    /// <summary>
    /// Сверка прошивки ККТ с эталонным файлом.
    /// </summary>
    public partial class CompareForm : Form
    {
        private byte[] etalonData;
        private byte[] deviceData;
        /// <summary>
        /// Row last selected by navigation; -1 means no row has been selected yet.
        /// </summary>
        private int currentRow = -1;

        public CompareForm()
        {
            InitializeComponent();
            btnPrev.Image = Properties.Resources.top;
            btnNext.Image = Properties.Resources.bottom;
            // The manager is a shared instance, so data left from an earlier use is dropped before
            // this form shows anything.
            FirmwareRowManager.Instance.Clear();
        }

        private void btnLoadEtalon_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadEtalonFile(dialog.FileName);
                }
            }
        }

        private void LoadEtalonFile(string fileName)
        {
            etalonData = File.ReadAllBytes(fileName);
            LoadPair();
        }

        private void btnLoadDevice_Click(object sender, EventArgs e)
        {
            using (var form = new LoadingForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Device data is replaced only on OK; a cancelled read keeps the previous
                    // image.
                    deviceData = form.DeviceData;
                    LoadPair();
                }
            }
        }

        /// <summary>
        /// Менеджер хранит загруженный образ, поэтому перед каждой новой парой он очищается.
        /// </summary>
        private void LoadPair()
        {
            var manager = FirmwareRowManager.Instance;
            manager.Clear();
            // Resetting the position keeps the next search from starting at a row of the previous
            // pair.
            currentRow = -1;

            if (etalonData != null)
            {
                manager.LoadEtalon(etalonData);
            }
            if (deviceData != null)
            {
                manager.LoadDevice(deviceData);
            }

            ShowFirmware(manager.Etalon, lblEtalon, lstEtalon);
            ShowFirmware(manager.Device, lblDevice, lstDevice);

            if (manager.Ready)
            {
                lblResult.Text = manager.CompareContent() ? "Прошивки совпадают" : "Прошивки различаются";
            }
            else
            {
                lblResult.Text = string.Empty;
            }
        }

        private static void ShowFirmware(Firmware firmware, Label label, ListBox list)
        {
            list.Items.Clear();

            if (firmware == null)
            {
                label.Text = string.Empty;
                return;
            }

            // The label shows the firmware's text form, with its CRC32 on the next line.
            label.Text = $"{firmware}\r\nCRC32: {firmware.HashCRC32}";

            foreach (var row in firmware.RowsList)
            {
                list.Items.Add(row.ToString());
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            var firmware = GetLongest();
            if (firmware != null)
            {
                SelectRow(firmware.getPrevDifferenceRow(currentRow));
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            var firmware = GetLongest();
            if (firmware != null)
            {
                SelectRow(firmware.getNextDifferenceRow(currentRow));
            }
        }

        /// <summary>
        /// Строки сверх длины короткого образа не сравнивались и считаются различием.
        /// </summary>
        private static Firmware GetLongest()
        {
            var manager = FirmwareRowManager.Instance;
            if (!manager.Ready)
            {
                return null;
            }

            // When the row counts are equal, the etalon is used.
            return manager.Etalon.RowsList.Count >= manager.Device.RowsList.Count ? manager.Etalon : manager.Device;
        }

        private void SelectRow(int row)
        {
            // A negative result from the search leaves both the current selection and the position
            // unchanged.
            if (row < 0)
            {
                return;
            }

            currentRow = row;
            // A row past the end of the shorter list clears that list's selection. With 100 etalon
            // rows and 80 device rows, row 90 is selected on the left only.
            lstEtalon.SelectedIndex = row < lstEtalon.Items.Count ? row : -1;
            lstDevice.SelectedIndex = row < lstDevice.Items.Count ? row : -1;
        }
    }
}
