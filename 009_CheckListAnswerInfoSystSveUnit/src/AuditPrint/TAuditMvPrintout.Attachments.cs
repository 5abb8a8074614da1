using System.Collections.Generic;

namespace AuditPrint
{
    public partial class TAuditMvPrintout
    {
        /// <summary>The files attached to the printout's form, as an export takes them.</summary>
        public override List<ReportTypesUnit.IAttachment> GetAttachedFiles()
        {
            return GetAttachedFiles(FAppStorageUnit, FMvFormItemMd, true);
        }
    }
}
