using System.Globalization;
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TDateMd : TFldMd
    {
        protected internal TDateTime FValue;

        public TDateMd(string Id, TDateTime Value) : base(Id)
        {
            FValue = Value;
        }

        /// <summary>A date model with no date given (not Defined).</summary>
        public TDateMd(string Id) : base(Id)
        {
            FDefined = false;
        }

        protected TDateMd() : base()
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
                    DoChanged(TObserverEvent.oeChanged);
                }
            }
        }

        protected internal override string GetValueText() { return FValue.Value.ToString("R", CultureInfo.InvariantCulture); }

        protected internal override void SetValueText(string Text) { FValue = double.Parse(Text, CultureInfo.InvariantCulture); }
    }
}
