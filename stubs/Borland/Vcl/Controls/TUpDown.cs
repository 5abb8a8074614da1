// Stand-in for Borland.Vcl's TUpDown (ComCtrls): a position within Min..Max; each change is first offered to OnChangingEx, as the VCL's SetPosition does.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TUpDown : TWinControl
    {
        short FPosition;

        public short Min;
        public short Max = 100;
        public TUDChangingEventEx OnChangingEx;
        public TNotifyEvent OnChanging;

        public TUpDown(Component AOwner) : base(AOwner) { }

        public short Position
        {
            get { return FPosition; }
            set
            {
                if (value < Min)
                    value = Min;
                if (value > Max)
                    value = Max;
                if (value == FPosition)
                    return;
                bool AllowChange = true;
                if (OnChangingEx != null)
                    OnChangingEx(this, ref AllowChange, value, value > FPosition ? TUpDownDirection.updUp : TUpDownDirection.updDown);
                if (AllowChange)
                    FPosition = value;
            }
        }
    }
}
