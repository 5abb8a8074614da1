/*
 * Declares a callback type that takes a client ID, a period ID and a file name, and returns a VCL
 * string list.
 */
namespace BureauSaveFileDialogUnit
{
    using Borland.Delphi;
    using Borland.Vcl;

    public delegate Borland.Vcl.TStringList TOnGetCyveviaFileNames(string ClientId, string PeriodId, string FileName);
}
