using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
    public static partial class TWpRoutines
    {
        /// <summary>The identifiers from which the templates of an archive (and the documents made from them) lie.</summary>
        public const int cFirstTemplateId = 1000;

        /// <summary>The template whose id in its archive (TemplateDocIdGuid) is TemplateDocIdGuid; nil when there is none.</summary>
        public static TDocumentGeneratorModel GetTemplateFromTemplateDocIdGuid(TDocumentGeneratorModelManager DgdModelManager, string TemplateDocIdGuid)
        {
            if (DgdModelManager != null && !string.IsNullOrEmpty(TemplateDocIdGuid))
                for (int i = 0; i < DgdModelManager.ModelsCount; i++)
                    if (string.Equals(GetWpTemplateAttribute(DgdModelManager[i]).TemplateDocIdGuid, TemplateDocIdGuid, System.StringComparison.OrdinalIgnoreCase))
                        return DgdModelManager[i];
            return null;
        }

        /// <summary>
        /// The document titled Title (case ignored) that is bound to a financial year, and then to the one of the index,
        /// as asked; nil when there is none.
        /// </summary>
        public static TWordProcessorModel FindWpWithTitle(AuditStorageUnit.TAuditStorageUnit StorageUnit, string Title, bool ConnectedToFinancialYear, int FinancialYearIndex)
        {
            if (StorageUnit != null)
                for (int i = 0; i < StorageUnit.WpModelManager.ModelsCount; i++)
                {
                    TWordProcessorModel WpModel = StorageUnit.WpModelManager[i];
                    AuditWpAttributeUnit.TAuditWpAttribute Attribute = GetWpAttribute(WpModel);
                    if (string.Equals(WpModel.Title, Title, System.StringComparison.OrdinalIgnoreCase)
                        && Attribute.IsConnectedToFinancialYear == ConnectedToFinancialYear
                        && (!ConnectedToFinancialYear || Attribute.FinancialYearIndex == FinancialYearIndex))
                        return WpModel;
                }
            return null;
        }

        /// <summary>
        /// The first identifier from 0 that no document and no template of the storage unit has (a document of its own
        /// takes no template's identifier, which would connect it to that template).
        /// </summary>
        public static int FirstEmptyWpId(AuditStorageUnit.TAuditStorageUnit StorageUnit)
        {
            return FirstEmptyId(StorageUnit.DgdModelManager, StorageUnit.WpModelManager, 0);
        }

        /// <summary>The first identifier from cFirstTemplateId that no template (and no document, when given) has.</summary>
        public static int FirstEmptyTemplateId(TDocumentGeneratorModelManager DgdModelManager, WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager)
        {
            return FirstEmptyId(DgdModelManager, WpModelManager, cFirstTemplateId);
        }

        static int FirstEmptyId(TDocumentGeneratorModelManager DgdModelManager, WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager, int From)
        {
            int Result = From;
            while (DgdModelManager.FindModel(Result) != null || (WpModelManager != null && WpModelManager.FindModel(Result) != null))
                Result++;
            return Result;
        }

        /// <summary>
        /// Whether the audit document has templates; then Version, TemplateType, TemplateName (the archive's file) and
        /// DisplayName (the archive's name) are those of the archive its first template came from, the version without
        /// its release and build when TruncRelease.
        /// </summary>
        public static bool WpTemplateExist(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref Core.BuildVersion Version, ref string TemplateType,
            ref string TemplateName, ref string DisplayName, bool TruncRelease)
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (StorageUnit == null || StorageUnit.DgdModelManager.ModelsCount == 0)
                return false;
            AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribute = GetWpTemplateAttribute(StorageUnit.DgdModelManager[0]);
            Version = Attribute.TemplateArchiveVersion;
            if (TruncRelease)
                Version.TruncRelease();
            TemplateType = Attribute.TemplateType;
            TemplateName = Attribute.TemplateArchiveFileName;
            DisplayName = Attribute.TemplateArchiveName;
            return true;
        }

        /// <summary>Empties the set of numbers (TNumbersHelper's set of Byte).</summary>
        public static void ClearNumbers(ref byte[] Numbers)
        {
            Numbers = new byte[32];
        }
    }
}
