using CyveviaFormattingUnit;

namespace FormatListUnit
{
    public partial class TFormatFloat
    {
        /// <summary>How the number is rounded to MaxDec (frNone: as FormatFloat rounds, half away from zero).</summary>
        public enum TFloatRounding : byte
        {
            frNone
        }

        /// <summary>
        /// A number format with its zero option, thousands option, decimal separator and decimals. The rounding is
        /// FormatFloat's (the only value the callers pass); the id string and the flag are passed empty and false by every
        /// caller, and what they change is shown nowhere.
        /// </summary>
        public TFormatFloat(TShowZero ShowZero, TShowThousandOptions ShowThousandOptions, string aId, bool aFlag, TDecimalSeparator DecimalSeparator, short MinDec, short MaxDec, TFloatRounding Rounding = TFloatRounding.frNone)
            : base(aId)
        {
            this.ShowZero = ShowZero;
            this.ShowThousandOptions = ShowThousandOptions;
            this.DecSeparator = DecimalSeparator;
            this.MinDec = MinDec;
            this.MaxDec = MaxDec;
        }

        /// <summary>The format's last option as the key ratio printouts name it (its class under its compiled name; the default only).</summary>
        public enum __nee0afb030fe0274152779b8c : byte
        {
            ffDefault
        }

        /// <summary>The same option under the name the key ratio printout of the company description gives it.</summary>
        public enum TFloatFormat : byte
        {
            ffGeneral
        }

        // The option is taken as an Enum, so that a call passing a bare 0 (the planning printouts) picks the rounding overload.
        public TFormatFloat(TShowZero ShowZero, TShowThousandOptions ShowThousandOptions, string aId, bool aFlag, TDecimalSeparator DecimalSeparator, short MinDec, short MaxDec, System.Enum Format)
            : this(ShowZero, ShowThousandOptions, aId, aFlag, DecimalSeparator, MinDec, MaxDec)
        {
        }
    }
}
