using Borland.Delphi;
using NjXMLAddressManagerUnit;

namespace SectionFieldFormUnit.Units
{
    /// <summary>The field dialog of a section's condition and loop: a user field picked as the address it points at.</summary>
    [TUnitName("SectionFieldFormUnit")]
    public sealed class SectionFieldFormUnit
    {
        /// <summary>
        /// The user picks a user field (aValue, when given, the address shown first); true with aValue the field's address
        /// as a section stores it (its description).
        /// </summary>
        public static bool ShowSectionField(ref string aValue)
        {
            TUserFieldData FieldData = new TUserFieldData();
            try
            {
                FieldData.Address = new TXMLAddress(aValue ?? "");
                if (!SelectUserFieldFormUnit.TSelectUserFieldForm.Execute(new PelviZo.TMEPStorageUnit(), FieldData, string.IsNullOrEmpty(aValue)))
                    return false;
                aValue = FieldData.Address.ToString();
                return true;
            }
            finally
            {
                FieldData.Free();
            }
        }
    }
}
