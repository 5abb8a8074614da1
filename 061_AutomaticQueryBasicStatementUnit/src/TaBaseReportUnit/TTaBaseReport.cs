namespace TaBaseReportUnit
{
    /// <summary>The printout of a statement of the accounts analysis: a report over the program data the statement ran on.</summary>
    [Borland.Delphi.TUnitName("TaBaseReportUnit")]
    public class TTaBaseReport : AlreVia.TCyveviaReport
    {
        public TTaBaseReport(object ReportGeneratorManager, TaStatementUnit.ITaNotifyApp AppData, TaStatementUnit.TTaStatementExecuteOptions ExecuteOptions, string ReportName, string ReportComment)
            : base(ReportGeneratorManager, new DataProviderUnit.TDataProvider(), ReportName)
        {
            this.AppData = AppData;
            this.ExecuteOptions = ExecuteOptions;
            this.ReportComment = ReportComment;
        }

        public TTaBaseReport(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider, TaStatementUnit.TTaStatementExecuteOptions ExecuteOptions, string ReportName, string ReportComment)
            : base(ReportGeneratorManager, DataProvider, ReportName)
        {
            this.ExecuteOptions = ExecuteOptions;
            this.ReportComment = ReportComment;
        }

        public TTaBaseReport(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName = "")
            : base(ReportGeneratorManager, DataProvider, ReportName)
        {
        }

        /// <summary>The program data the statement runs on (nil for a report made over a data provider).</summary>
        public TaStatementUnit.ITaNotifyApp AppData { get; private set; }

        public TaStatementUnit.TTaStatementExecuteOptions ExecuteOptions { get; private set; }

        public string ReportComment { get; private set; } = "";
    }
}
