using System.Globalization;
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TDateMd : TFldMd
    {
        protected internal TDateTime FValue;

        /// <summary>A date model holding Value; the date 0 is no date (not Defined), as the date edits and the
        /// form models take it.</summary>
        public TDateMd(string Id, TDateTime Value) : base(Id)
        {
            FValue = Value;
            FDefined = Value.Value != 0;
        }

        /// <summary>A date model with no date given (not Defined).</summary>
        public TDateMd(string Id) : base(Id)
        {
            FDefined = false;
        }

        /// <summary>The date written as text; "" gives a date model with no date given.</summary>
        public TDateMd(string Id, string Value) : this(Id)
        {
            if (Value != "")
            {
                FValue = TDateTime.Parse(Value);
                FDefined = true;
            }
        }

        public TDateMd() : base()
        {
        }

        public TDateTime Value
        {
            get { return FValue; }
            set
            {
                if (FValue.Value != value.Value)
                {
                    FValue = value;
                    FDefined = value.Value != 0;
                    DoChanged(TObserverEvent.oeChanged);
                }
            }
        }

        protected internal override string GetValueText() { return FValue.Value.ToString("R", CultureInfo.InvariantCulture); }

        protected internal override void SetValueText(string Text) { FValue = double.Parse(Text, CultureInfo.InvariantCulture); }
    }
}
