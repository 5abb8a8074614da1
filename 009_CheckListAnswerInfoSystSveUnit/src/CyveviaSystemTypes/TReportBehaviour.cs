using Borland.Delphi;

namespace CyveviaSystemTypes
{
    /// <summary>What a print command does with its report: the default (as the user chose), show it in the preview, or print it.</summary>
    [TUnitName("CyveviaSystemTypes")]
    public enum TReportBehaviour : byte
    {
        rbDefault,
        rbPreview,
        rbPrint,
        Print = rbPrint
    }
}
