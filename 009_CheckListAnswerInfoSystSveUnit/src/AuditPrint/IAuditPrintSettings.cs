using System;

namespace AuditPrint
{
    /// <summary>
    /// What a printout prints besides its form: 009's options (the help text at the top, the page header and footer,
    /// the attachment list also when empty, the headlines of empty parts, the approval with its signature), and 062's
    /// column layouts of the annual report's tables (the same type under a later version's names, above 009's).
    /// </summary>
    [Flags]
    [Borland.Delphi.TUnitName("AuditPrint")]
    public enum TAuditPrintOptions
    {
        apoPrintHelpAtTop = 0x1,
        apoPrintHeader = 0x2,
        apoPrintFooter = 0x4,
        apoPrintAttachmentList = 0x8,
        apoPrintEmptyAttachmentList = 0x10,
        apoPrintEmptyHeadlines = 0x20,
        apoPrintApprovedAndSignature = 0x40,
        IncyColumnWidth2cm = 0x100,
        DraftColumnWidth7cm = 0x200,
        AdjustmentTextColumnWidth = 0x400,
        IncyDirectionColumnWidth = 0x800,
        INAdjustmentTextColumnWidth = 0x1000,
        UseGlobalUnitLayout = 0x2000,
        LedColumnWidth1_8cm = 0x4000,
        YearAmountColumnWidth2cm = 0x8000,
        PreviousYearRightJustify = 0x10000,
        AdjustmentTextRowSpecificHeight = 0x20000
    }

    /// <summary>The options a printout prints with (the form list gives them for each printout class).</summary>
    [Borland.Delphi.TUnitName("AuditPrint")]
    public interface IAuditPrintSettings
    {
        TAuditPrintOptions Options { get; set; }
    }

    [Borland.Delphi.TUnitName("AuditPrint")]
    public class TAuditPrintSettings : IAuditPrintSettings
    {
        public TAuditPrintOptions Options { get; set; }
    }
}
