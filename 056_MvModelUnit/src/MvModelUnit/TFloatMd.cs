/*
 * A number model holding a double whose Value setter reports a change only when the number
 * differs; its text form is what the base class writes under "v" and reads back.
 */
using System.Globalization;
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TFloatMd : TFldMd
    {
        protected internal double FValue;

        public TFloatMd(string Id, double Value) : base(Id)
        {
            FValue = Value;
        }

        /// <summary>A number model with no value given (not Defined).</summary>
        public TFloatMd(string Id) : base(Id)
        {
            FDefined = false;
        }

        protected TFloatMd() : base()
        {
        }

        public double Value
        {
            get { return FValue; }
            set
            {
                if (FValue != value)
                {
                    FValue = value;
                    DoChanged(TObserverEvent.oeChanged);
                }
            }
        }

        public double ValueAsFloat()
        {
            return FValue;
        }

        /// <summary>
        /// Uses the round-trip "R" format with the invariant culture, so SetValueText parses back
        /// the identical double on any machine.
        /// </summary>
        protected internal override string GetValueText() { return FValue.ToString("R", CultureInfo.InvariantCulture); }

        /// <summary>
        /// Sets the field directly, so reading a file raises no change.
        /// </summary>
        protected internal override void SetValueText(string Text) { FValue = double.Parse(Text, CultureInfo.InvariantCulture); }
    }
}
