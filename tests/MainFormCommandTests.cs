/*
 * Goes through the main window's commands in the order an operator would, each test against a
 * fresh run of the register script. Window opens a command by number, fills its inputs or its TLV
 * controls by tag, and executes it. The checks then look in the result text for the device's
 * answers. Register and OpenSession bring a new device into the states later commands need. Every
 * test starts from a new Device, so document and receipt numbers count from 1 in each.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TerminalFAUtility.Tests
{
    /// <summary>
    /// The main window's commands as the operator runs them, against the stand-in cash register.
    /// </summary>
    public class MainFormCommandTests
    {
        /// <summary>
        /// These values go out during registration and must come back in the device's later
        /// answers.
        /// </summary>
        const string Inn = "7700000001";
        const string Rnm = "0000000001012345";

        /// <summary>Registration as the operator does it: begin, data, report.</summary>
        static void Register(Window w)
        {
            // The first registration step must succeed before the registration data can be sent.
            Assert.Contains("Команда успешно выполнена", w.Run(10));
            w.Open(11);
            w.Tlv<TextBox>(1048).Text = "ООО Ромашка";
            w.Tlv<TextBox>(1117).Text = "shop@example.ru";
            // The item checked here is read back by RegistrationIsStoredAndFillsTheScreenAgain
            // after reopening command 11.
            w.Tlv<CheckedListBox>(9999).SetItemChecked(2, true);
            Assert.Contains("Команда успешно выполнена", w.Exec());
            // This step's inputs are reached by position, not by tag, and its answer carries
            // fiscal document number 1.
            w.Open(12);
            ((TextBox)w.Inputs[0]).Text = Inn;
            ((TextBox)w.Inputs[1]).Text = Rnm;
            ((CheckedListBox)w.Inputs[2]).SetItemChecked(1, true);
            Assert.Contains("Номер ФД: 1", w.Exec());
        }

        static void OpenSession(Window w)
        {
            // Only the answer of command 20 is checked; command 18 runs first.
            w.Run(18);
            Assert.Contains("Номер открытой смены: 1", w.Run(20));
        }

        [Fact]
        public void ServiceQueriesShowTheDeviceIdentity()
        {
            using (new Device())
            using (var w = new Window())
            {
                Assert.Contains("Заводской номер ККТ: 000000000001", w.Run(0));
                // Result still holds the text of the last command run, so several checks can read
                // one answer.
                Assert.Contains("Фаза жизни ФН: 1", w.Result);
                Assert.Contains("Заводской номер ФН: 9999078900001234", w.Run(4));
                Assert.Contains("Доступно перерегистраций ККТ: 11", w.Run(6));
                Assert.Contains("Текущий документ: нет открытого документа", w.Run(7));
                // Each identity value comes from the register script, not from anything the test
                // sends.
                Assert.Contains("ip addr: 127.0.0.1", w.Run(117));
            }
        }

        [Fact]
        public void RegistrationIsStoredAndFillsTheScreenAgain()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);

                Assert.Contains("ИНН: " + Inn, w.Run(8));
                Assert.Contains("Код налогообложения: упрощенная доход", w.Result);
                Assert.Contains("Режим работы: применение в сфере услуг, режим чеков", w.Result);

                // Reopening the data screen after registration must fill it again from what the
                // device stored.
                w.Open(11);
                Assert.Equal("ООО Ромашка", w.Tlv<TextBox>(1048).Text);
                Assert.Equal("shop@example.ru", w.Tlv<TextBox>(1117).Text);
                Assert.True(w.Tlv<CheckedListBox>(9999).GetItemChecked(2));
            }
        }

        [Fact]
        public void ReRegistrationTakesInnAndRnmFromTheDevice()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                // Index 2 is picked in the first combo box of command 10 before re-registration is
                // begun.
                w.Open(10);
                ((ComboBox)w.Inputs[0]).SelectedIndex = 2;
                w.Exec();

                w.Open(13);
                // The INN is read back from the device into the first input, and the second input
                // is disabled.
                Assert.Equal(Inn, w.Inputs[0].Text);
                Assert.False(w.Inputs[1].Enabled);
                Assert.True(((CheckedListBox)w.Inputs[2]).GetItemChecked(1));
                ((ComboBox)w.Inputs[3]).SelectedIndex = 2;
                // Registration was document 1, so this re-registration report is document 2.
                Assert.Contains("Номер ФД: 2", w.Exec());

                w.Open(38);
                ((NumericUpDown)w.Inputs[0]).Value = 2;
                w.Exec();
                Assert.Contains("Тип документа: отчёт об изменении параметров регистраци", w.Result);
                Assert.Contains("Код причины перерегистрации: изменение реквизитов", w.Result);
            }
        }

        [Fact]
        public void ClosingTheStorageEndsTheFiscalMode()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                // Command 14 runs first. Command 101 then sends the text of tag 1021, and command
                // 15 files document 2.
                w.Run(14);
                w.Open(101);
                w.Tlv<TextBox>(1021).Text = "Иванов И.И.";
                Assert.Contains("Команда успешно выполнена", w.Exec());
                Assert.Contains("Номер ФД: 2", w.Run(15));
                // Once command 15 has filed its document, command 7 reports the post-fiscal mode.
                Assert.Contains("постфискальный режим", w.Run(7));
            }
        }

        [Fact]
        public void SessionOpensAndCloses()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                OpenSession(w);
                // Command 17 reports the session state after the open and again after the close.
                Assert.Contains("Состояние смены: смена открыта", w.Run(17));
                w.Run(21);
                Assert.Contains("Номер закрытой смены: 1", w.Run(23));
                Assert.Contains("Состояние смены: смена закрыта", w.Run(17));
            }
        }

        [Fact]
        public void ReceiptWithAnItemIsFormedAndFiled()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                OpenSession(w);
                // The receipt is built in four steps: command 24, an item (25), a payment (26) and
                // the close (27).
                w.Run(24);
                w.Open(25);
                w.Tlv<TextBox>(1030).Text = "Хлеб";
                w.Tlv<NumericUpDown>(1079).Value = 45.50m;
                Assert.Contains("Команда успешно выполнена", w.Exec());
                w.Open(26);
                w.Tlv<NumericUpDown>(1031).Value = 45.50m;
                Assert.Contains("Команда успешно выполнена", w.Exec());
                w.Open(27);
                ((NumericUpDown)w.Inputs[1]).Value = 45.50m;
                Assert.Contains("Номер чека: 1", w.Exec());
                // Registration is document 1 and the session opening is document 2, so the receipt
                // is document 3.
                Assert.Contains("Номер ФД: 3", w.Result);

                w.Open(43);
                ((NumericUpDown)w.Inputs[0]).Value = 3;
                Assert.Contains("Тип ФД: кассовый чек", w.Exec());
                w.Run(44);
                Assert.Contains("Наименование предмета расчета: Хлеб", w.Result);
                // Contains only checks the "45" prefix, so the assertion holds whatever follows
                // it.
                Assert.Contains("Цена за единицу предмета расчета: 45", w.Result);
                Assert.Contains("Признак расчета: приход", w.Result);
            }
        }

        [Fact]
        public void CorrectionReceiptIsFormed()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                OpenSession(w);
                w.Run(30);
                // No amount is typed on any correction screen, so the asserted sum comes from
                // values the panels already hold.
                w.Open(32);
                w.Tlv<TextBox>(1177).Text = "Предписание";
                Assert.Contains("Команда успешно выполнена", w.Exec());
                w.Open(33);
                Assert.Contains("Номер чека: 1", w.Exec());

                w.Open(38);
                ((NumericUpDown)w.Inputs[0]).Value = 3;
                Assert.Contains("Тип документа: кассовый чек коррекции", w.Exec());
                Assert.Contains("Сумма операции (коп): 10000", w.Result);
            }
        }

        [Fact]
        public void CalculationReportCountsUnconfirmedDocuments()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                // Document 2 is the report of command 37. The unconfirmed count of 2 takes in both
                // filed documents.
                w.Run(35);
                Assert.Contains("Номер ФД: 2", w.Run(37));
                Assert.Contains("Кол-во неподтвержденных документов: 2", w.Result);
            }
        }

        [Fact]
        public void ArchiveFindsAndReadsTheRegistrationReport()
        {
            // The device outlives the first window, so the registration it stored is still there
            // for the inspector's window.
            using (var device = new Device())
            {
                using (var user = new Window())
                {
                    Register(user);
                }

                // This window is not in a using block and is disposed explicitly before the
                // device.
                var w = new Window(FenteDor.User.UserType.INSPECTOR);
                w.Open(38);
                Assert.Contains("Тип документа: отчёт о регистрации", w.Exec());
                Assert.Contains("ИНН: " + Inn, w.Result);

                Assert.Contains("Тип ФД: отчёт о регистрации", w.Run(43));
                w.Run(44);
                Assert.Contains("Наименование пользователя: ООО Ромашка", w.Result);
                Assert.Contains("Регистрационный номер ККТ: " + Rnm, w.Result);
                Assert.Contains("Номер ФД: 1", w.Result);

                Assert.Contains("Регистрационный номер ККТ: " + Rnm, w.Run(41));
                // The device reports one unconfirmed document here, unlike the two in
                // CalculationReportCountsUnconfirmedDocuments.
                Assert.Contains("Количество неподтверждённых ФД: 1", w.Run(40));
                Assert.Contains("Номер документа: 1", w.Run(39));
                // The check below looks for the registered user name among the lines the script
                // printed.
                w.Run(61);
                Assert.True(device.Printed("ООО Ромашка"));
                w.Dispose();
            }
        }

        [Fact]
        public void PrinterPrintsWhatItIsSent()
        {
            using (var device = new Device())
            using (var w = new Window())
            {
                // Input 2 of commands 46 and 48 carries the text sent to the printer.
                w.Open(46);
                w.Inputs[2].Text = "Строка теста";
                Assert.Contains("Команда успешно выполнена", w.Exec());
                w.Open(48);
                w.Inputs[2].Text = "Из буфера";
                w.Exec();
                w.Run(49);
                w.Run(56);

                Assert.True(device.Printed("Строка теста"));
                Assert.True(device.Printed("Из буфера"));
                // The test types no "Hello world!", so that line comes from one of the commands
                // run on 49 or 56.
                Assert.True(device.Printed("Hello world!"));
            }
        }

        [Fact]
        public void StorageResetReturnsToTheReadyPhase()
        {
            using (new Device())
            using (var w = new Window())
            {
                Register(w);
                // After command 98, the phase goes back to setup and registration data can no
                // longer be read.
                Assert.Contains("Команда успешно выполнена", w.Run(98));
                Assert.Contains("Фаза жизни: проведена настройка ФН", w.Run(7));
                Assert.Contains("Данная команда требует другого состояния ФН", w.Run(8));
            }
        }

        [Fact]
        public void SettingsScreensReadAndSaveTheDeviceValues()
        {
            using (new Device())
            using (var w = new Window())
            {
                w.Open(201);
                // The clock screen opens on the device's current time, and the check allows two
                // minutes either way.
                Assert.InRange(w.Tlv<DateTimePicker>(30000).Value, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(2));
                // On settings screens the execute button reads "Сохранить" instead of its usual
                // text.
                Assert.Equal("Сохранить", Ui.Get<Button>(w.Form, "ExecButton").Text);
                w.Tlv<DateTimePicker>(30000).Value = new DateTime(2030, 1, 2, 3, 4, 0);
                Assert.Contains("Команда успешно выполнена", w.Exec());
                w.Open(201);
                Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 0), w.Tlv<DateTimePicker>(30000).Value);

                w.Open(202);
                Assert.True(w.Tlv<TextBox>(30002).Enabled);
                // Choosing index 1 in tag 30001 disables the text box of tag 30002 at once, before
                // any save.
                w.Tlv<ComboBox>(30001).SelectedIndex = 1;
                Assert.False(w.Tlv<TextBox>(30002).Enabled);
                w.Exec();
                w.Open(202);
                Assert.Equal("Да", w.Tlv<ComboBox>(30001).Text);

                w.Open(203);
                // 8512 is the value the script starts with; saving 9000 must survive a reopen.
                Assert.Equal(8512, w.Tlv<NumericUpDown>(30006).Value);
                w.Tlv<NumericUpDown>(30006).Value = 9000;
                w.Exec();
                w.Open(203);
                Assert.Equal(9000, w.Tlv<NumericUpDown>(30006).Value);

                w.Open(206);
                w.Tlv<ComboBox>(30015).SelectedIndex = 1;
                w.Tlv<TextBox>(30017).Text = "До встречи";
                w.Exec();
                w.Open(206);
                Assert.Equal("Уменьшенный", w.Tlv<ComboBox>(30015).Text);
                Assert.Equal("До встречи", w.Tlv<TextBox>(30017).Text);
            }
        }

        [Fact]
        public void MoneyCountersAddUpPaymentsAndReset()
        {
            using (var device = new Device())
            using (var w = new Window())
            {
                Register(w);
                OpenSession(w);
                w.Run(24);
                w.Open(26);
                // 100 cash and 20 electronic come back in kopecks as 10000 and 2000.
                w.Tlv<NumericUpDown>(1031).Value = 100;
                w.Tlv<NumericUpDown>(1081).Value = 20;
                w.Exec();
                w.Run(27);

                Assert.Contains("Сумма наличных(коп): 10000", w.Run(301));
                Assert.Contains("Сумма электронных(коп): 2000", w.Result);
                w.Run(302);
                Assert.True(device.Printed("Наличные: 100.00"));
                // Command 300 sets the counters back to zero, which command 301 then shows.
                w.Run(300);
                Assert.Contains("Сумма наличных(коп): 0", w.Run(301));
            }
        }
    }
}
