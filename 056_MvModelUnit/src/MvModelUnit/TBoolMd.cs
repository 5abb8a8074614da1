/*
 * A yes/no field model: the Value setter raises oeChanged only when the value really changes, and
 * its text form is "1" or "0".
 */
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TBoolMd : TFldMd
    {
        protected internal bool FValue;

        public TBoolMd(string Id, bool Value, bool Defined) : base(Id)
        {
            FValue = Value;
            FDefined = Defined;
        }

        /// <summary>A yes/no model whose value is given as text ("true"/"1", any case, is yes).</summary>
        public TBoolMd(string Id, string Value) : base(Id)
        {
            FValue = string.Equals(Value, "true", System.StringComparison.OrdinalIgnoreCase) || Value == "1";
        }

        public TBoolMd() : base()
        {
        }

        public bool Value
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

        protected internal override string GetValueText() { return FValue ? "1" : "0"; }

        /// <summary>
        /// Only "1" reads as yes here, so "true" gives no, unlike the text constructor; no change
        /// event is raised.
        /// </summary>
        protected internal override void SetValueText(string Text) { FValue = Text == "1"; }
    }
}
