/*
 * Covers the building blocks under the forms: the request frame and its CRC, text and number
 * encoders, Unix time, CRC32, and the command tree shown for each role. The assembly-wide
 * CollectionBehavior turns off parallel runs for every test class. They share Settings.Default,
 * the FirmwareRowManager instance and MainForm's static currentUser.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FenteDor;
using FenteDor.Command;
using FenteDor.CRC;
using FenteDor.Type;
using FenteDor.User;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TerminalFAUtility.Tests
{
    public class RulesTests
    {
        [Fact]
        public void RequestFrameCarriesLengthCommandDataAndValidCrc()
        {
            var frame = new CommandGenerator().GetCommand(0x30, new byte[] { 1, 0, 0, 0, 1 });

            // After the B6 29 prefix, the big-endian length 0x0006 counts the command byte plus
            // its five data bytes.
            Assert.Equal(new byte[] { 0xB6, 0x29, 0x00, 0x06, 0x30, 1, 0, 0, 0, 1 }, frame.Take(10).ToArray());
            Assert.True(CommandCRC.ResponseIsValid(frame));
            // A command without data has length 1, only the command byte.
            Assert.Equal(new byte[] { 0xB6, 0x29, 0x00, 0x01, 0x01 }, new CommandGenerator().GetCommand(0x01).Take(5).ToArray());

            // Inverting one data byte must make the CRC check fail.
            frame[5] ^= 0xFF;
            Assert.False(CommandCRC.ResponseIsValid(frame));
        }

        [Fact]
        public void TextEncodersUseCodePage866AndFixedWidths()
        {
            // Fixed width: short text is padded with zero bytes and long text is cut to the width.
            Assert.Equal(new byte[] { 0x31, 0x32, 0, 0 }, ASCII.GetBytes("12", 4));
            Assert.Equal(Encoding.ASCII.GetBytes("1234"), ASCII.GetBytes("123456", 4));
            // The trailing zero bytes are dropped when the text is read back.
            Assert.Equal("Чек", ASCII.GetString(ENC866.GetBytes("Чек").Concat(new byte[3]).ToArray()));
            Assert.Equal(new byte[] { 0x97, 0xA5, 0xAA }, ENC866.GetBytes("Чек"));
            Assert.Equal("0A FF 00", BYTES.GetString(new byte[] { 0x0A, 0xFF, 0x00 }));
        }

        [Fact]
        public void NumberAndTimeEncodersAreLittleEndian()
        {
            Assert.Equal(new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 }, UINT64.GetBytesLE(0x0102030405060708));
            // 0.53 in money is sent as 53 kopecks in an 8-byte little-endian number.
            Assert.Equal(UINT64.GetBytesLE(53), MONEY.GetBytes(0.53f));

            var bytes = UNIXTIME.GetBytes(new DateTime(2024, 3, 5));
            // Midnight of 5 March 2024 is 1709596800 seconds since the Unix epoch.
            Assert.Equal(UINT32.GetBytes(1709596800), bytes);
            Assert.Equal(new DateTime(2024, 3, 5), UNIXTIME.GetDate(bytes));
            Assert.Equal("05.03.2024", UNIXTIME.GetString(bytes));
            // Fewer than four bytes give null; no bytes at all give an empty string.
            Assert.Null(UNIXTIME.GetDate(new byte[] { 1, 2, 3 }));
            Assert.Equal(string.Empty, UNIXTIME.GetString(new byte[0]));
        }

        [Fact]
        public void Crc32MatchesTheStandardCheckValue()
        {
            // With start value 0xFFFFFFFF, "123456789" must give the standard CRC-32 check value
            // 0xCBF43926.
            Assert.Equal(0xCBF43926u, CRC32.Crc32.Compute(0xFFFFFFFF, Encoding.ASCII.GetBytes("123456789")));
        }

        [Theory]
        [InlineData(UserType.USER, 14)]
        [InlineData(UserType.INSPECTOR, 2)]
        public void TreeShowsTheGroupsOfTheRole(UserType user, int groups)
        {
            using (var form = new MainForm())
            {
                // DrawTree reads the static currentUser, so the role is set before the tree is
                // drawn.
                Ui.SetStatic(typeof(MainForm), "currentUser", user);
                Ui.Call(form, "DrawTree");

                var tree = Ui.Get<TreeView>(form, "CmdTreeView");
                Assert.Equal(groups, tree.Nodes.Count);
                Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Text == "Получение данных из архива ФН");
            }
        }
    }
}
