/*
 * Holds a private copy of one firmware row with its index. Mask starts with all 16 bits set, and
 * CheckForEquality toggles the bit of every matching byte in both rows, so the remaining bits mark
 * the differing positions and both rows get the same EqualityFlag.
 */
using System;
using System.Linq;
using System.Text;

namespace TerminalFAUtility.Differ
{
    public class FirmwareRow
    {
        private byte[] data;

        public int Row { get; private set; }
        public bool EqualityFlag { get; set; }
        public byte[] Data { get { return data; } }
        public ushort Mask { get; set; }

        public FirmwareRow(int rowNumber, byte[] rowData)
        {
            this.Mask = 0xffff;
            this.Row = rowNumber;
            this.data = new byte[rowData.Length];
            Array.Copy(rowData, this.data, rowData.Length);
        }

        public string GetItemString(int index)
        {
            return String.Format("{0:X2} ", data[index]);
        }

        public override string ToString()
        {
            // The row index is printed in hex as-is, not as a byte offset: row 2 prints 00000002.
            return String.Format("{0:X8}: {1}", this.Row,
                this.data.Aggregate(new StringBuilder(), (current, item) => current.AppendFormat("{0:X2} ", item)).ToString());
        }

        public bool CheckForEquality(FirmwareRow anyRow)
        {
            bool EqualFlag = true;
            // Always compares exactly 16 bytes, so both rows need at least that many.
            for (int i = 0; i < 0x10; i++)
            {
                if (this.Data[i] == anyRow.Data[i])
                {
                    // XOR toggles rather than clears, so comparing the same pair twice restores
                    // the bits; fresh rows that differ only at byte 3 end with Mask 0x0008.
                    this.Mask = (ushort)(this.Mask ^ (1 << i));
                    anyRow.Mask = (ushort)(anyRow.Mask ^ (1 << i));
                }
                else
                {
                    EqualFlag = false;
                }
            }
            this.EqualityFlag = EqualFlag;
            anyRow.EqualityFlag = EqualFlag;
            return EqualFlag;
        }
    }
}
