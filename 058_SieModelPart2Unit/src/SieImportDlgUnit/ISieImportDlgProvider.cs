/*
 * Runs the import dialog, which can update the options passed by reference.
 */
namespace SieImportDlgUnit
{
    [Borland.Delphi.TUnitName("SieImportDlgUnit")]
    public interface ISieImportDlgProvider
    {
        bool ExecuteSieImportDlg(ref TSieImportOptions SieImportOptions);
    }
}
