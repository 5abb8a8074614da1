/*
 * Subclasses a label and a labeled line so that SetBounds ignores any requested height below a
 * minimum and keeps the control's current Height instead. Position and width are always passed on
 * unchanged.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace AccountRowManagerSettingsFrameUnit
{
    [TUnitName("AccountRowManagerSettingsFrameUnit")]
    public class TLabel : Borland.Vcl.TLabel
    {
        public TLabel(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            // A requested height of 10 keeps the current Height, while 13 or more is applied as
            // given; the labeled line below uses 14.
            if (AHeight < 13)
                AHeight = this.Height;
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
        }
    }

    [TUnitName("AccountRowManagerSettingsFrameUnit")]
    public class TLabeledLine : LabeledLine.TLabeledLine
    {
        public TLabeledLine(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            if (AHeight < 14)
                AHeight = this.Height;
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
        }
    }
}
