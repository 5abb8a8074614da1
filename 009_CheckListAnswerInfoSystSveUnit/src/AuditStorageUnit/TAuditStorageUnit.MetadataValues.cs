namespace BaseAppStorageUnit
{
    /// <summary>
    /// The values of a document's metadata model ("metadata" under the models' root), each kept in a string model whose
    /// id is the value's name without "md": which templates the document was made from, its conversions, options kept
    /// with it.
    /// </summary>
    [Borland.Delphi.TUnitName("BaseAppStorageUnit")]
    public enum TReMetaData
    {
        mdAccountsManagerDescription,
        mdAccountsManagerTemplateName,
        mdChartOfAccounts,
        mdAuditStepTemplateFileName,
        mdAuditStepTemplateName,
        mdConversionHistory,
        mdLastOwnReportOptions,
        mdRemTemplateOptions,
        mdUseAptaDocPossibleOnInFinancialYear,
        TemplateClearOptions
    }
}

namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The string model that holds the metadata value; null when the document has none.</summary>
        public MvModelUnit.TStrMd GetMetadataVariable(BaseAppStorageUnit.TReMetaData aMetaData)
        {
            return GetMetadataModel().FindModel(MetadataId(aMetaData), false) as MvModelUnit.TStrMd;
        }

        /// <summary>The metadata value; "" when the document has none.</summary>
        public string GetMetadataValue(BaseAppStorageUnit.TReMetaData aMetaData)
        {
            MvModelUnit.TStrMd Variable = GetMetadataVariable(aMetaData);
            return Variable == null ? "" : Variable.Value;
        }

        /// <summary>Sets the metadata value, adding its string model when the document has none.</summary>
        public void SetMetadataValue(BaseAppStorageUnit.TReMetaData aMetaData, string aValue)
        {
            MvModelUnit.TStrMd Variable = GetMetadataVariable(aMetaData);
            if (Variable == null)
                GetMetadataModel().AddModel(new MvModelUnit.TStrMd(MetadataId(aMetaData), aValue ?? ""), true);
            else
                Variable.Value = aValue ?? "";
        }

        static string MetadataId(BaseAppStorageUnit.TReMetaData aMetaData)
        {
            string Name = aMetaData.ToString();
            return Name.StartsWith("md") ? Name.Substring(2) : Name;
        }
    }
}
