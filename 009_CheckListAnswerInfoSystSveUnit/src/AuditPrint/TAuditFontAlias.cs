using Borland.Delphi;

namespace AuditPrint
{
    /// <summary>
    /// The fonts the audit printouts print with (CnvFontAlias gives the report font of each). The print units name
    /// the same values in several ways; the later names repeat the first ones.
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
        // the report generator's names: a table's header and its text
        fatTableHeader = afTableHeader,
        fatTableText = afNormal,
        faNormal = afNormal,
        faBold = afBold,
        Normal = afNormal,
        Bold = afBold,
        fontNormalText = afNormal,
        fontBoldText = afBold,
        apNormal = afNormal,
        faIndent1 = afBold,
        fontBoldBiggerText = afSubHeader,
        afmNormal = afNormal,
        afmComplimentingLabel = afBold,
        afmCaptionRow = afBold,
        afHeading = afHeadline,
        afStandard = afNormal,
        TMvFontAlias_Bold = afBold,
        TMvFontAlias_Normal = afNormal,
        faBold3 = afTableHeader,
        ItalicBold = afSumBold,
        afReg = afNormal,
        FFetFet = afHeader,
        FFfetBigPost = afBold,
        FFtetBigPost = afNormal
    }
}
