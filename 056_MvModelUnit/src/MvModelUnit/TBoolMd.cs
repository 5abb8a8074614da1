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

        protected TBoolMd() : base()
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

        protected internal override void SetValueText(string Text) { FValue = Text == "1"; }
    }
}
