namespace AuditPrint
{
    public partial class TAuditPrintout
    {
        /// <summary>
        /// A printout that reads its field values from the data provider. The header group text is passed empty by every
        /// caller; what it does is shown nowhere.
        /// </summary>
        public TAuditPrintout(DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName, string HeaderGroupText, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
            : base(ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(AppStorageUnit), DataProvider, ReportName)
        {
            FAppStorageUnit = AppStorageUnit;
        }
    }
}
