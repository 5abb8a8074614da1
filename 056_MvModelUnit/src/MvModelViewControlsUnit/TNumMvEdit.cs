using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// Base of the number edit boxes: ShowZero shows a zero value (else the box is empty),
    /// ThousandSep groups the digits while the user is not editing, AllowNeg lets a minus sign be typed.
    /// Only digits, the minus sign and (with Decimals) the decimal separator can be typed.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public abstract class TNumMvEdit : TBaseMvEdit
    {
        internal bool FShowZero;
        internal bool FThousandSep;
        internal bool FAllowNeg = true;

        protected TNumMvEdit(Component AOwner) : base(AOwner)
        {
        }

        public bool ShowZero
        {
            get { return FShowZero; }
            set { FShowZero = value; if (!Focused()) GetValueFromModel(); }
        }

        public bool ThousandSep
        {
            get { return FThousandSep; }
            set { FThousandSep = value; if (!Focused()) GetValueFromModel(); }
        }

        public bool AllowNeg
        {
            get { return FAllowNeg; }
            set { FAllowNeg = value; }
        }

        /// <summary>Whether the decimal separator may be typed.</summary>
        protected internal virtual bool AllowDecimals() { return false; }

        /// <summary>While the user edits, the value shows without thousand separators.</summary>
        protected internal override void DoEnter()
        {
            bool Sep = FThousandSep;
            FThousandSep = false;
            try
            {
                GetValueFromModel();
            }
            finally
            {
                FThousandSep = Sep;
            }
            base.DoEnter();
        }

        protected internal override void DoExit()
        {
            base.DoExit();
            GetValueFromModel();
        }

        protected internal override void KeyPress(ref char Key)
        {
            if (Key == '-')
            {
                if (!FAllowNeg || SelStart != 0)
                    Key = '\x0';
            }
            else if (Key == SysUtils.DecimalSeparator && AllowDecimals())
            {
            }
            else if (Key != '\x8' && Key != '\r' && (uint)(Key - '0') >= 10u)
                Key = '\x0';
            base.KeyPress(ref Key);
        }
    }
}
