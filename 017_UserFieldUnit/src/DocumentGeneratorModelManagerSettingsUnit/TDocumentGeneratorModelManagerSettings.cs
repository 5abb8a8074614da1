using Borland.Delphi;

namespace DocumentGeneratorModelManagerSettingsUnit
{
    /// <summary>
    /// What the document generator templates of a storage unit share: whether sum fields are compiled through their
    /// address (the report compiler's useSumFieldAddress; files of the older word processor set it when read).
    /// </summary>
    [TUnitName("DocumentGeneratorModelManagerSettingsUnit")]
    public class TDocumentGeneratorModelManagerSettings
    {
        internal bool FUseSumFieldAddress;

        public bool UseSumFieldAddress
        {
            get { return FUseSumFieldAddress; }
            set { FUseSumFieldAddress = value; }
        }
    }
}
