/*
 * Checks the rules the commands rest on without going through an operator's full flow. It inspects
 * the request bytes built from a panel's TLV controls and the checks on registration and payment
 * input. It also covers error answers, the failure path without a device, and how a status answer
 * is decoded. Tags and lengths are two-byte fields read by Length. A group's (STLV's) length
 * counts its children with their headers but not its own header.
 */
using System.Linq;
using System.Windows.Forms;
using FenteDor;
using FenteDor.Command;
using FenteDor.Properties;
using FenteDor.Type;
using Xunit;

namespace TerminalFAUtility.Tests
{
    /// <summary>
    /// The rules the commands rest on: request data built from the panel, the input checks and the
    /// decoding of answers.
    /// </summary>
    public class MainFormRulesTests
    {
        /// <summary>
        /// Reads a two-byte field at the given offset through UINT32.GetInt; the same helper reads
        /// both tags and lengths.
        /// </summary>
        static int Length(byte[] data, int at) => (int)UINT32.GetInt(data.Skip(at).Take(2).ToArray());

        [Fact]
        public void StlvLengthCoversItsNestedTags()
        {
            using (var w = new Window())
            {
                w.Open(25);
                w.Tlv<TextBox>(1030).Text = "Сок";
                var data = (byte[])Ui.Call(w.Form, "GetCommandData");

                // 1059 { 1030 "Сок", 1079 money(8), 1023 float(9), 1199, 1214, 1212 (1 each) }
                Assert.Equal(1059, Length(data, 0));
                // 3 bytes of text + 8 (money) + 9 (float) + 3 one-byte tags + six 4-byte headers =
                // 47.
                Assert.Equal(3 + 8 + 9 + 3 + 6 * 4, Length(data, 2));
                // The group is the whole request, so its length is the data less its own 4-byte
                // header.
                Assert.Equal(data.Length - 4, Length(data, 2));
                Assert.Equal(1030, Length(data, 4));
                // Three letters make 3 bytes, because the text goes out one byte per letter.
                Assert.Equal(3, Length(data, 6));
            }
        }

        [Fact]
        public void StlvLengthStopsAtItsLastChild()
        {
            using (var w = new Window())
            {
                w.Open(32);
                w.Tlv<TextBox>(1021).Text = "Кассир";
                w.Tlv<TextBox>(1177).Text = "Акт";
                w.Tlv<TextBox>(1179).Text = "7";
                var data = (byte[])Ui.Call(w.Form, "GetCommandData");

                // 1021 (6) + 1203 (12) + 1173 (1), then 1174 { 1177 (3), 1178 (4), 1179 (1) }.
                int stlv = 4 + 6 + 4 + 12 + 4 + 1;
                Assert.Equal(1174, Length(data, stlv));
                Assert.Equal(3 + 4 + 1 + 3 * 4, Length(data, stlv + 2));
                // The next tag starts right after the group's 20 counted bytes, so the group's
                // length stops at its last child.
                Assert.Equal(1055, Length(data, stlv + 4 + 20));

                // Sent again with a longer cashier name, the group's length moves with it.
                w.Tlv<TextBox>(1021).Text = "Старший кассир";
                data = (byte[])Ui.Call(w.Form, "GetCommandData");
                Assert.Equal(1174, Length(data, stlv + 8));
                Assert.Equal(3 + 4 + 1 + 3 * 4, Length(data, stlv + 8 + 2));
            }
        }

        [Fact]
        public void RegistrationChecksRefuseBadInput()
        {
            using (new Device())
            using (var w = new Window())
            {
                w.Open(11);
                var modes = w.Tlv<CheckedListBox>(9999);
                modes.SetItemChecked(0, true);
                // One work mode passes the check, but a second checked mode makes it fail.
                Assert.True((bool)Ui.Call(w.Form, "CheckRegistrationWorkMode"));
                modes.SetItemChecked(1, true);
                Assert.False((bool)Ui.Call(w.Form, "CheckRegistrationWorkMode"));

                var mail = w.Tlv<TextBox>(1117);
                mail.Text = "";
                // An empty address passes; an address with no dot after the @ fails.
                Assert.True((bool)Ui.Call(w.Form, "CheckRegistrationEmail"));
                mail.Text = "shop@example";
                Assert.False((bool)Ui.Call(w.Form, "CheckRegistrationEmail"));
            }
        }

        [Fact]
        public void PaymentCheckTakesAPhoneOrAnEmail()
        {
            using (var w = new Window())
            {
                w.Open(26);
                var address = w.Tlv<TextBox>(1008);

                // The empty string, a phone number and an email are all accepted; "12345" is
                // refused.
                foreach (var good in new[] { "", "+79001234567", "buyer@mail.ru" })
                {
                    address.Text = good;
                    Assert.True((bool)Ui.Call(w.Form, "CheckTotalTransferParams"));
                }

                address.Text = "12345";
                Assert.False((bool)Ui.Call(w.Form, "CheckTotalTransferParams"));
            }
        }

        [Fact]
        public void ErrorAnswersAreListedByCode()
        {
            using (new Device())
            using (var w = new Window())
            {
                // Without registration, the device answers with codes that the window turns into
                // these messages.
                Assert.Contains("Данная команда требует другого состояния ФН", w.Run(27));
                Assert.Contains("Запрошенные данные отсутствуют в Архиве ФН", w.Run(44));
            }
        }

        [Fact]
        public void WithoutADeviceACommandEndsInAMessage()
        {
            using (var w = new Window())
            {
                // The port is changed after the window exists, so it is read again when the
                // command runs.
                Settings.Default.ComPort = "/nonexistent/ttyKKT";
                var result = w.Run(0);

                Assert.DoesNotContain("Команда успешно выполнена", result);
                Assert.NotEmpty(result.Trim());
                // The execute button must be enabled again after the failed command.
                Assert.True(Ui.Get<Button>(w.Form, "ExecButton").Enabled);
            }
        }

        [Fact]
        public void StatusAnswerIsDecodedAtItsOffsets()
        {
            using (var w = new Window())
            {
                w.Open(0);
                // Builds a status answer: a 12-byte serial number padded with zeros, the date and
                // time, then four single bytes read at fixed offsets.
                var data = ASCII.GetBytes("KKT123", 12)
                    .Concat(DATETIME.GetBytes(new System.DateTime(2025, 6, 7, 8, 9, 0)))
                    .Concat(new byte[] { 1, 2, 1, 3 }).ToArray();
                // Calls WriteResult directly with command 0, so the answer is decoded without any
                // device.
                Ui.Call(w.Form, "WriteResult", (byte)0, data);

                Assert.Contains("Заводской номер ККТ: KKT123", w.Result);
                Assert.Contains("Текущие дата/время в ККТ: 07.06.2025 08:09", w.Result);
                Assert.Contains("Критические ошибки в ККТ: Да", w.Result);
                Assert.Contains("Статус печатающего устройства: закончилась бумага", w.Result);
                Assert.Contains("Фаза жизни ФН: 3", w.Result);
            }
        }
    }
}
