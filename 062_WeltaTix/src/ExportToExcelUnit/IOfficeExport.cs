namespace ExportToExcelUnit
{
    /// <summary>
    /// The program's export of reports to Office (WeltaTix's OfficeExportImpl, registered in the Delphi unity
    /// container at start): switches between the older and the newer export.
    /// </summary>
    [Borland.Delphi.TUnitName("ExportToExcelUnit")]
    public interface IOfficeExport
    {
        void ToggleUseOldFunctionVersion();
    }
}
