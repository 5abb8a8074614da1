/*
 * A whole-number model: Value raises oeChanged only on a different number, and its
 * invariant-culture text is read and written under "v".
 */
using System.Globalization;
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TIntMd : TFldMd
    {
        protected internal int FValue;

        public TIntMd(string Id, int Value) : base(Id)
        {
            FValue = Value;
        }

        public TIntMd() : base()
        {
        }

        public int Value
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

        /// <summary>
        /// Returns the field directly instead of the base class parsing ValueAsString.
        /// </summary>
        public override int ValueAsInteger()
        {
            return FValue;
        }

        protected internal override string GetValueText() { return FValue.ToString(CultureInfo.InvariantCulture); }

        /// <summary>
        /// Bypasses Value, so loading does not mark the model changed.
        /// </summary>
        protected internal override void SetValueText(string Text) { FValue = int.Parse(Text, CultureInfo.InvariantCulture); }
    }
}
