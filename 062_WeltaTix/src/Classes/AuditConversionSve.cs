/*
 * Passes the RTF file of each word-processor model in the audit storage unit to the report
 * compiler, which removes its bookmarks.
 */
using BaseAppStorageUnit;

namespace WeltaTix.Classes
{
    class AuditConversionSve : AuditConversionSveUnit.TAuditConversionSve
    {
        public override void RemoveBookmarks(TBaseAppStorageUnit appStorageUnit)
        {
            // The cast throws InvalidCastException when a storage unit of another type is passed
            // in.
            AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)appStorageUnit;
            for (int i = 0; i < auditStorage.WpModelManager.ModelsCount; i++)
            {
                WordProcessorModelUnit.TWordProcessorModel model = auditStorage.WpModelManager[i];

                // Models without an RTF file name are left out.
                if (!model.RTFFileName.Equals(""))
                {
                    Cyvevia.Engines.ReportCompiler.ReportCompilerManager.RemoveBookmarksParser(model.RTFFileName);
                }
            }
        }

    }
}
