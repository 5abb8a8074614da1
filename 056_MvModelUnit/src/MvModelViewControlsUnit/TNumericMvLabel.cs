using System.ComponentModel;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl.Units;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A label showing an integer or float model with Decimals decimals and grouped digits; a zero
    /// shows only with ShowZero.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TNumericMvLabel : TBaseMvLabel
    {
        public int Decimals;
        public bool ShowZero;

        public TNumericMvLabel(Component AOwner) : base(AOwner)
        {
        }

        protected internal override string GetText(TMd Md)
        {
            double v;
            if (Md is TIntMd)
                v = (Md as TIntMd).Value;
            else if (Md is TFloatMd)
                v = (Md as TFloatMd).Value;
            else
                return "";
            if (v == 0 && !ShowZero)
                return "";
            NumberFormatInfo F = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            F.NumberDecimalSeparator = SysUtils.DecimalSeparator.ToString();
            return v.ToString("N" + Decimals, F);
        }
    }
}
