namespace AuditFormMdUnit
{
    public partial class TAuditFormMd
    {
        /// <summary>
        /// What the form gives the report generator (its texts for the reports the settings ask for, its risks); the
        /// forms with such texts override it, any other form gives nothing.
        /// </summary>
        public virtual AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
        {
            return new AuditReportGeneratorUnit.TReportGeneratorData();
        }

        /// <summary>
        /// Adds the form's notes to its page of an own report (TreeMd is the form's item in the navigation tree); the
        /// forms with notes override it, any other form adds nothing.
        /// </summary>
        public virtual void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
        {
        }
    }
}
