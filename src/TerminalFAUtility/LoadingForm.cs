/*
 * Reads device firmware into DeviceData over a serial port. The constructor asks the device for
 * the firmware size and sizes the buffer and progress bar. It then starts a worker thread that
 * fetches blocks by index and appends each payload. A second delegate waits for that thread,
 * pauses one second and, if no error was flagged, sets DialogResult to OK on the UI thread. Each
 * command opens, uses and disposes its own SerialPort.
 */
using FenteDor;
using FenteDor.Command;
using FenteDor.CRC;
using FenteDor.Error;
using FenteDor.PesponseParser;
using FenteDor.Type;
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TerminalFAUtility
{
    public partial class LoadingForm : Form
    {
        /// <summary>
        /// The number of blocks to fetch, firmwareSize divided by 512 and rounded up; InitMethod
        /// sets it.
        /// </summary>
        int blockCount = 0;
        /// <summary>
        /// Written by the worker thread and read by the waiting delegate only after thread.Join
        /// returns.
        /// </summary>
        bool error = false;
        public bool Error
        {
            get { return error; }
        }
        byte[] deviceData = null;
        public byte[] DeviceData
        {
            get { return deviceData; }
            private set
            {
                deviceData = value;
            }
        }
        Thread thread;

        int firmwareSize;

        public LoadingForm()
        {

            InitializeComponent();
            string err = string.Empty;
            UiElementsUtility.AddListBoxItem(listBox1, "Проверка связи в ККТ...");
            if (InitMethod(out err))
            {
                // The buffer can only be allocated here, after InitMethod has set firmwareSize.
                deviceData = new byte[firmwareSize];
                UiElementsUtility.AddListBoxItem(listBox1, "> ОК");
                UiElementsUtility.AddListBoxItem(listBox1, string.Format("> Размер прошивки: {0} байт", firmwareSize));
                UiElementsUtility.AddListBoxItem(listBox1, "Загрузка...");
                progressBar1.Maximum = blockCount;
                RunLoading();
            }
            else
            {
                UiElementsUtility.AddListBoxItem(listBox1, string.Format("> {0}", err));
                btnOK.Enabled = false;
                progressBar1.Visible = false;
            }
        }

        void RunLoading()
        {
            thread = new Thread(LoadingMethod);
            thread.Start();
            // Join blocks, so the wait runs off the UI thread through the delegate's BeginInvoke.
            // The form's BeginInvoke brings the DialogResult change back to the UI thread, which
            // closes the dialog when it is shown modally.
            Action loading = () =>
            {
                thread.Join();
                Thread.Sleep(1000);
                if (!error)
                {
                    this.BeginInvoke(new Action(() =>
                     {
                         this.DialogResult = System.Windows.Forms.DialogResult.OK;
                     }));
                }
            };
            loading.BeginInvoke(null, null);
        }
        bool InitMethod(out string errMessage)
        {
            errMessage = string.Empty;
            var command = new CommandGenerator().GetCommand(FenteDor.Command.CommandBytes.GetFileSize);

            byte[] responseData = null;
            if (SendCommand(command, out responseData))
            {
                // The size is read little-endian from the payload. A size of 1000 gives 1000 / 512
                // = 1 with remainder 488, so blockCount becomes 2.
                firmwareSize = (int)FenteDor.Type.UINT32.GetInt(responseData);
                blockCount = firmwareSize / 512;
                if ((firmwareSize % 512) > 0)
                {
                    ++blockCount;
                }
            }
            else
            {
                errMessage = "Ошибка подключения к ККТ";
                return false;
            }
            // This is checked after blockCount is set, so a rejected size still leaves both fields
            // assigned; the constructor then skips the download.
            if ((firmwareSize % 8) != 0)
            {
                errMessage = "Размер прошивки должен быть кратен 8 байт";
                return false;
            }
            return true;
        }

        void LoadingMethod()
        {
            int writtenBytes = 0;
            for (int i = 0; i < blockCount; i++)
            {
                var command = new CommandGenerator().GetCommand(FenteDor.Command.CommandBytes.GetFirmware,
                    UINT16.GetBytes(i));

                byte[] responseData = null;
                if (SendCommand(command, out responseData))
                {
                    // The write offset advances by the payload length actually received, not by
                    // 512, so blocks land back to back.
                    Array.Copy(responseData, 0, deviceData, writtenBytes, responseData.Length);
                    writtenBytes += responseData.Length;
                }
                else
                {
                    // Stopping here leaves the rest of deviceData zero-filled and keeps the
                    // waiting delegate from setting DialogResult to OK.
                    error = true;
                    break;
                }
                UiElementsUtility.incProgressValue(progressBar1, 1);
                // (i + 1) << 9 is (i + 1) * 512. It counts whole blocks, so the last value can
                // exceed firmwareSize (1024 / 1000).
                UiElementsUtility.setLabelText(label1, string.Format("{0} / {1} байт", (i + 1) << 9, firmwareSize));
            }
            if (!error)
                UiElementsUtility.AddListBoxItem(listBox1, "Прошивка успешно загружена из ККТ");
            UiElementsUtility.setButtonEnabled(btnOK, false);
            UiElementsUtility.setButtonEnabled(btnCancel, false);
        }

        /// <summary>
        /// Reads a frame in two phases. The first reply gets a 10 s timeout while four header bytes
        /// are read one at a time. Then, with a 500 ms timeout, it reads the payload bytes given by
        /// the length field plus two CRC bytes. Any exception, including a timeout, a CRC mismatch
        /// or a non-zero status byte, lands in the catch and gives false.
        /// </summary>
        bool SendCommand(byte[] requestBytes, out byte[] responseData)
        {
            responseData = null;
            byte[] response;

            // Room for a 1024-byte payload plus six frame bytes; a larger length makes Read throw,
            // which also yields false.
            byte[] responseBuffer = new byte[1024 + 6];

            int overheadLen = 4;
            SerialPort sp = new SerialPort(FenteDor.Properties.Settings.Default.ComPort, FenteDor.Properties.Settings.Default.BaudRate,
                Parity.None, 8, StopBits.One);
            sp.ReadTimeout = 10000;
            try
            {
                sp.Open();
                sp.Write(requestBytes, 0, requestBytes.Length);
                for (int j = 0; j < overheadLen; j++)
                {
                    sp.Read(responseBuffer, j, 1);
                }
                sp.ReadTimeout = 500;
                // The length field at indexes 2 and 3 is big-endian: 0x02, 0x00 gives 512.
                // GetIntBE reverses its argument in place, which does no harm here because ToArray
                // makes a fresh copy.
                int length = (int)UINT32.GetIntBE(responseBuffer.Skip(2).Take(2).ToArray());
                for (int j = 0; j < length + 2; j++)
                {
                    sp.Read(responseBuffer, overheadLen + j, 1);
                }
                response = responseBuffer.Take(length + overheadLen + 2).ToArray();
                if (CommandCRC.ResponseIsValid(response))
                {
                    byte errorCode = response[4];
                    if (errorCode != 0x00)
                    {
                        throw new Exception(string.Format("Ошибка: {0}", ErrorData.GetErrorText(errorCode)));
                    }
                    responseData = ResponseParser.GetData(response);
                }
                else
                {
                    throw new Exception("Контрольная сумма неверна");
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                sp.Dispose();
            }

        }

        /// <summary>
        /// Cancels any close attempt while the worker thread is still running, including one from
        /// the Выход button, which is set as CancelButton.
        /// </summary>
        private void LoadingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                System.Windows.Forms.MessageBox.Show("Дождитесь завершения процесса загрузки");
                e.Cancel = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Repeats RunLoading's sequence; LoadingMethod writes deviceData again from offset 0.
            thread = new Thread(LoadingMethod);
            thread.Start();
            Action loading = () =>
            {
                thread.Join();
                Thread.Sleep(1000);
                if (!error)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }));
                }
            };
            loading.BeginInvoke(null, null);
        }
    }
}
