using StorageTypes;

namespace AuditAppUnit
{
    /// <summary>
    /// The audit document's hooks around its storage file's metadata: before the file is written, its description (the
    /// company and the current financial year, which the file lists show) is set; values of the file that the document
    /// does not set again are kept. With DoPreReadData, the metadata of a file being read is taken before its entries.
    /// </summary>
    public partial class TAuditMetaDataUtils
    {
        public partial class MetaTAuditMetaDataUtils
        {
            public static MetaTAuditMetaDataUtils Instance;
        }

        readonly BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        readonly bool FDoPreReadData;

        public TAuditMetaDataUtils(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool aDoPreReadData)
        {
            FAppStorageUnit = AppStorageUnit;
            FDoPreReadData = aDoPreReadData;
        }

        /// <summary>The tags of the file as it was that the new metadata does not set are kept.</summary>
        public void KeepOldValues(TStorageMetaData OldMetaData, TStorageMetaData NewMetaData)
        {
            foreach (string Tag in OldMetaData.FTags)
                if (NewMetaData[Tag] == "")
                    NewMetaData[Tag] = OldMetaData[Tag];
        }

        public void PreRead(IReadManager aReadManager, object aInfo)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (FDoPreReadData && AuditStorageUnit != null && aReadManager.GetMetaData() != null)
                AuditStorageUnit.StorageUnit.FileStorage.MetaData.Assign(aReadManager.GetMetaData());
        }

        /// <summary>A file whose entries were not all read leaves the document changed: what was read is not the file.</summary>
        public void PostRead(IReadManager aReadManager, object aInfo, bool ReadingOk)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (AuditStorageUnit != null)
            {
                AuditStorageUnit.AnythingChanged = !ReadingOk;
                if (ReadingOk)
                    AuditStorageUnit.ConvertReadFile();
            }
        }

        public void Validate(TStorageMetaData MetaData, bool Reading)
        {
            if (Reading)
                return;
            string Description = CompDataUnit.TCompData.GetFirmName(FAppStorageUnit);
            string Year = CompDataUnit.TCompData.GetWholeFinancialYear(FAppStorageUnit, 1);
            if (Year != "")
                Description = Description == "" ? Year : Description + " (" + Year + ")";
            MetaData.Description = Description;
        }
    }
}
