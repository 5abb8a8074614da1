using Borland.Delphi;

namespace AuditPrint
{
    /// <summary>
    /// The fonts the audit printouts print with (CnvFontAlias gives the report font of each). Some print units name
    /// a font in a way of their own: the later names stand for the font their use suggests, which is not shown for certain.
    /// </summary>
    [TUnitName("AuditPrint")]
    public enum TAuditFontAlias : byte
    {
        afNormal,
        afBold,
        afHeadline,
        afHeader,
        afSubHeader,
        afSmall,
        afSmallBold,
        afTableHeader,
        afSumBold,
        // the report generator's name for a table's text
        fatTableText = afNormal,
        faIndent1 = afBold,
        fontBoldBiggerText = afSubHeader,
        afmComplimentingLabel = afBold,
        afmCaptionRow = afBold,
        afHeading = afHeadline,
        faBold3 = afTableHeader,
        ItalicBold = afSumBold,
        FFetFet = afHeader,
        FFfetBigPost = afBold,
        FFtetBigPost = afNormal
    }
}
