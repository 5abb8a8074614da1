using System;

namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// The address a user field points to, kept as its description text; ParseDescription takes a
    /// description as ToString gives it.
    /// </summary>
    [Borland.Delphi.TUnitName("NjXMLAddressManagerUnit")]
    public partial class TXMLAddress
    {
        internal string FDescription;

        public TXMLAddress(string aDescription)
        {
            ParseDescription(aDescription);
        }

        public void ParseDescription(string aDescription)
        {
            FDescription = aDescription ?? "";
        }

        public override string ToString()
        {
            return FDescription;
        }
    }
}
