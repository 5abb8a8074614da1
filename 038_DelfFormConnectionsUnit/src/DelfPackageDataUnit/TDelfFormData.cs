using Borland.Delphi;

namespace DelfPackageDataUnit
{
    /// <summary>The data of a form: the node of the field that holds its enclosure number (0: none; the form's Enclosure attribute is used).</summary>
    [TUnitName("DelfPackageDataUnit")]
    public class TDelfFormData
    {
        public int BinEnclosureNumberField;
    }
}
