/*
 * A field model whose string value is never null; setting Value notifies observers only on an
 * actual change.
 */
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TStrMd : TFldMd
    {
        protected internal string FValue;

        public TStrMd(string Id) : this(Id, "")
        {
        }

        public TStrMd(string Id, string Value) : base(Id)
        {
            FValue = Value ?? "";
        }

        public TStrMd() : base()
        {
            FValue = "";
        }

        public string Value
        {
            get { return FValue; }
            set
            {
                // Null counts as "", so assigning null to an empty value raises no oeChanged.
                if (FValue != (value ?? ""))
                {
                    FValue = value ?? "";
                    DoChanged(TObserverEvent.oeChanged);
                }
            }
        }

        protected internal override string GetValueText() { return FValue; }

        /// <summary>
        /// Stores Text as given, with no null check and no change notification.
        /// </summary>
        protected internal override void SetValueText(string Text) { FValue = Text; }
    }
}
