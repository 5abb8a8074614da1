namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The document's key ratios (the key ratio model manager of its storage unit).</summary>
        public KeyRatioModelManagerClassUnit.TKeyRatioModelManager KeyRatioManager
        {
            get { return AuditKeyRatioManager; }
        }

        /// <summary>The audit's key ratios: the document's key ratio model manager.</summary>
        public AuditKeyRatioUnit.TAuditKeyRatioManager AuditKeyRatioManager
        {
            get { return (AuditKeyRatioUnit.TAuditKeyRatioManager)StorageUnit.InsertModelManager(typeof(AuditKeyRatioUnit.TAuditKeyRatioManager)); }
        }

        /// <summary>
        /// Gives the document every metadata value it lacks (empty), so that the values kept by appending (the conversion
        /// history ...) are there. aLanguage names the country the document is kept for; the values are the same for all.
        /// </summary>
        public void InsertDefaultMetadata(string aLanguage)
        {
            foreach (BaseAppStorageUnit.TReMetaData MetaData in System.Enum.GetValues(typeof(BaseAppStorageUnit.TReMetaData)))
                if (GetMetadataVariable(MetaData) == null)
                    SetMetadataValue(MetaData, "");
        }
    }
}
