namespace AuditPrint
{
    public partial class TAuditPrintout
    {
        IAuditPrintSettings FSettings;

        /// <summary>
        /// The options the printout prints with; until set, those the form list gives every printout but the report
        /// generator's (the help text, header, footer, attachment list also when empty, empty headlines, approval).
        /// </summary>
        public IAuditPrintSettings Settings
        {
            get
            {
                if (FSettings == null)
                {
                    FSettings = new TAuditPrintSettings();
                    FSettings.Options = TAuditPrintOptions.apoPrintHelpAtTop | TAuditPrintOptions.apoPrintHeader | TAuditPrintOptions.apoPrintFooter | TAuditPrintOptions.apoPrintAttachmentList | TAuditPrintOptions.apoPrintEmptyAttachmentList | TAuditPrintOptions.apoPrintEmptyHeadlines | TAuditPrintOptions.apoPrintApprovedAndSignature;
                }
                return FSettings;
            }
            set { FSettings = value; }
        }

        /// <summary>Three empty rows, room to write in by hand where a part has nothing to print.</summary>
        public void PrintEmptyLines()
        {
            for (int I = 0; I < 3; I++)
            {
                TextPrint(" ", 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
            }
        }

        /// <summary>The empty rows again, where a part that has data prints none of it (its list is empty).</summary>
        public void RePrintEmptyLines()
        {
            PrintEmptyLines();
        }
    }
}
