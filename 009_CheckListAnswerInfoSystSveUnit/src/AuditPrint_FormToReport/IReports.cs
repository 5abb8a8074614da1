namespace AuditPrint_FormToReport
{
    /// <summary>
    /// The program's print-outs (062's ReportsSve, registered in the Delphi unity container at start):
    /// prints a word-processor document of a storage unit with the given behaviour and number of copies.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditPrint_FormToReport")]
    public interface IReports
    {
        void Print(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, int NoOfPrintOuts);
    }
}
