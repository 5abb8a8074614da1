using AccountRowManagerTypes;
using Borland.Delphi;
using RowAttributeUnit;

namespace KeyRatioRowAttributeUnit
{
    /// <summary>
    /// The key-ratio attribute of a row: the term (of the key ratios' terms) the row's amounts
    /// count in.
    /// </summary>
    [TUnitName("KeyRatioRowAttributeUnit")]
    public class TKeyRatioRowAttribute : TCustomRowAttribute
    {
        /// <summary>The id rows carry the key-ratio attribute under.</summary>
        public const string Id = "{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}";

        string FTerm = "";

        public TKeyRatioRowAttribute(TRowAttributeKind aKind) : base(aKind)
        {
        }

        public override string GetId()
        {
            return Id;
        }

        public string GetTerm()
        {
            return FTerm;
        }

        /// <summary>Sets the term (the flag the key-ratio tree passes, false, changes nothing more here).</summary>
        public void SetValueEx(string aValue, bool aFlag)
        {
            FTerm = aValue ?? "";
        }
    }
}
