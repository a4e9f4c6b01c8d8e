/*
 * Holds a Param together with the WinForms control bound to it, plus an optional TLVCode and
 * ParentStlvID that stay null when not passed; all four are fixed at construction.
 */
using System.Windows.Forms;

namespace FenteDor
{
    public class ControlItem
    {
        public FenteDor.Param.Param Param { get; private set; }
        public Control Control { get; private set; }
        public int? TLVCode { get; private set; }
        public int? ParentStlvID { get; private set; }

        public ControlItem(FenteDor.Param.Param param, Control control, int? tlvCode = null, int? parentStlvID = null)
        {
            this.Param = param;
            this.Control = control;

            this.TLVCode = tlvCode;
            this.ParentStlvID = parentStlvID;
        }
    }
}
