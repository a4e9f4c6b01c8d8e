/*
 * Checks the firmware comparison on two levels. Through CompareForm and LoadingForm, with the
 * script serving the device image, and directly on the shared FirmwareRowManager. The images are
 * synthetic byte sequences, and chosen bytes are inverted to make known differing rows. The
 * asserted row counts show that an image is split into 16-byte rows and that a trailing partial
 * row is not listed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TerminalFAUtility.Differ;
using Xunit;

namespace TerminalFAUtility.Tests
{
    public class FirmwareTests
    {
        /// <summary>
        /// Byte i holds i*7+3, truncated to a byte: 0→3, 1→10, 36→255, 37→6. So two images of the
        /// same size are always equal.
        /// </summary>
        static byte[] Image(int size) => Enumerable.Range(0, size).Select(i => (byte)(i * 7 + 3)).ToArray();

        static byte[] Changed(byte[] image, params int[] offsets)
        {
            var copy = (byte[])image.Clone();
            // XOR with 0xFF flips every bit, so the chosen byte always differs from the original.
            foreach (var at in offsets) copy[at] ^= 0xFF;
            return copy;
        }

        /// <summary>
        /// FirmwareRowManager.Instance is shared by all callers, so it is cleared before each load.
        /// Otherwise rows from an earlier test would remain.
        /// </summary>
        static FirmwareRowManager Compare(byte[] etalon, byte[] device)
        {
            var manager = FirmwareRowManager.Instance;
            manager.Clear();
            manager.LoadEtalon(etalon);
            manager.LoadDevice(device);
            return manager;
        }

        [Fact]
        public void CompareFormFindsTheDifferingRowsOfTheDeviceImage()
        {
            var image = Image(1000);
            var reference = Path.GetTempFileName();

            using (new Device(image))
            using (var form = new CompareForm())
            {
                // Offsets 40 and 41 both fall in row 2 (40/16 = 2.5), and offset 650 falls in row
                // 40 (650/16 = 40.6). That gives two differing rows.
                File.WriteAllBytes(reference, Changed(image, 40, 41, 650));
                Ui.Call(form, "LoadEtalonFile", reference);
                Ui.Click(form, "btnLoadDevice_Click");

                Assert.Equal("Прошивки различаются", Ui.Get<Label>(form, "lblResult").Text);
                Assert.Contains("Размер: 1000 байт", Ui.Get<Label>(form, "lblDevice").Text);
                Assert.Contains("CRC32: ", Ui.Get<Label>(form, "lblEtalon").Text);
                // 1000 bytes give 62 whole 16-byte rows; the last 8 bytes form no row.
                Assert.Equal(62, Ui.Get<ListBox>(form, "lstDevice").Items.Count);

                var rows = Ui.Get<ListBox>(form, "lstEtalon");
                // The search starts from no selection, so the first Next lands on row 2.
                Ui.Click(form, "btnNext_Click");
                Assert.Equal(2, rows.SelectedIndex);
                Ui.Click(form, "btnNext_Click");
                Assert.Equal(40, rows.SelectedIndex);
                // At the last differing row, Next finds nothing and the selection stays on row 40.
                Ui.Click(form, "btnNext_Click");
                Assert.Equal(40, rows.SelectedIndex);
                // Prev goes back from row 40 to row 2.
                Ui.Click(form, "btnPrev_Click");
                Assert.Equal(2, rows.SelectedIndex);

                // Reloading a reference equal to the device image must turn the result label to
                // the matching text.
                File.WriteAllBytes(reference, image);
                Ui.Call(form, "LoadEtalonFile", reference);
                Assert.Equal("Прошивки совпадают", Ui.Get<Label>(form, "lblResult").Text);
            }

            File.Delete(reference);
        }

        [Fact]
        public void LoadingRefusesAnImageNotAMultipleOfEightBytes()
        {
            using (new Device(Image(1001)))
            using (var form = new LoadingForm())
            {
                // 1001 is not a multiple of 8, so the form lists its size error and keeps OK
                // disabled.
                Assert.Contains("> Размер прошивки должен быть кратен 8 байт", Ui.Get<ListBox>(form, "listBox1").Items.Cast<string>());
                Assert.False(Ui.Get<Button>(form, "btnOK").Enabled);
            }
        }

        [Fact]
        public void EqualImagesCompareEqual()
        {
            var manager = Compare(Image(64), Image(64));

            Assert.True(manager.AreEqual);
            Assert.True(manager.CompareContent());
            // -1 is the "no further difference" answer of the row search.
            Assert.Equal(-1, manager.Etalon.getNextDifferenceRow(-1));
        }

        [Fact]
        public void DifferenceSearchStopsAtBothEnds()
        {
            // Inverting bytes 0 and 63 of a 64-byte image marks rows 0 and 3 of its four rows.
            var manager = Compare(Image(64), Changed(Image(64), 0, 63));

            Assert.False(manager.CompareContent());
            var rows = manager.Device;
            // Starting from -1, the search finds row 0; from 0 it finds row 3; from 3 it gets -1.
            // Prev mirrors this and gets -1 below row 0.
            Assert.Equal(0, rows.getNextDifferenceRow(-1));
            Assert.Equal(3, rows.getNextDifferenceRow(0));
            Assert.Equal(-1, rows.getNextDifferenceRow(3));
            Assert.Equal(0, rows.getPrevDifferenceRow(3));
            Assert.Equal(-1, rows.getPrevDifferenceRow(0));
        }

        [Fact]
        public void ImagesOfOtherSizesDifferEvenWhereTheirRowsMatch()
        {
            // The first 48 bytes of both images match byte for byte, yet the sizes alone make them
            // unequal.
            var manager = Compare(Image(64), Image(48));

            Assert.False(manager.AreEqual);
            Assert.False(manager.CompareContent());
        }

        [Fact]
        public void PartialLastRowIsNotListed()
        {
            // 40 bytes give two rows (32 bytes); byte 36 lies in the unlisted remainder.
            var manager = Compare(Image(40), Changed(Image(40), 36));

            Assert.Equal(2, manager.Device.RowsList.Count);
            Assert.False(manager.CompareContent());
            // The whole-content compare still sees the change, but no listed row differs, so the
            // row search returns -1.
            Assert.Equal(-1, manager.Device.getNextDifferenceRow(-1));
        }
    }
}
