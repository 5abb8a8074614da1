namespace AuditReportGeneratorUnit
{
    /// <summary>What the report generator prints: the reports whose texts it takes, and whether it adds the summary of risks.</summary>
    [Borland.Delphi.TUnitName("AuditReportGeneratorUnit")]
    public class TReportGeneratorSettings
    {
        public TReportGeneratorStatuses Statuses = TReportGeneratorStatuses.rgsToPM | TReportGeneratorStatuses.rgsLetterToBoard | TReportGeneratorStatuses.rgsToModified;
        public bool SumOfRisksReport = true;

        public void Free()
        {
        }
    }
}
