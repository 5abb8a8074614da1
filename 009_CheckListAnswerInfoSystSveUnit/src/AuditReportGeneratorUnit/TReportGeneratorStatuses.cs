namespace AuditReportGeneratorUnit
{
    /// <summary>
    /// The reports the report generator makes (a Delphi set): the memo to the project manager, the letter to the
    /// board and the modified audit report. A form's text goes to the first of these whose flag it has set.
    /// </summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("AuditReportGeneratorUnit")]
    public enum TReportGeneratorStatuses : byte
    {
        rgsNone = 0,
        rgsToPM = 1,
        rgsLetterToBoard = 2,
        rgsToModified = 4
    }

    /// <summary>The kinds of risk the report generator lists: special inherent risks, other inherent risks, control risks.</summary>
    [Borland.Delphi.TUnitName("AuditReportGeneratorUnit")]
    public enum TReportGeneratorRiskKind
    {
        rgrkNormal,
        rgrkSpecial,
        rgrkControl
    }
}
