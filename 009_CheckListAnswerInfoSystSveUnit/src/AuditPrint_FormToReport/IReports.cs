namespace AuditPrint_FormToReport
{
    /// <summary>
    /// The program's print-outs (062's ReportsSve, registered in the Delphi unity container at start):
    /// prints a form of the navigation tree or a word-processor document of a storage unit with the given
    /// behaviour and number of copies, or adds a form to a report printed without page breaks.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditPrint_FormToReport")]
    public interface IReports
    {
        void Print(MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, int NoOfPrintOuts);

        void Print(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, int NoOfPrintOuts);

        void PrintNoPageBreakReportPart(MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report);
    }
}
