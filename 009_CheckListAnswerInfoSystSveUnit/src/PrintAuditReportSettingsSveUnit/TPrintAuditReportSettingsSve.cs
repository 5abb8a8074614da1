/*
 * Prints the Swedish audit report settings page for the model at a given address. PrintBodyContent
 * reads the company type from the report model and prints a company-form heading. Next comes a
 * block of settings whose rows depend on numeric ranges of that type, then the sign place and
 * date, and finally one row per entry in the signer-list grid. All output goes through the Report
 * held by a PrintBodyContentFrame, which is passed by ref, together with key strings, to the
 * helpers that print items and fetch values. The nested Meta also provides a factory that builds
 * the printout from a report name, a storage unit, a form item and a form address.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace PrintAuditReportSettingsSveUnit
{
    [TUnitNameAttribute("PrintAuditReportSettingsSveUnit")]
    public partial class TPrintAuditReportSettingsSve : AuditPrint.TAuditMvPrintout
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        new public partial class Meta : AuditPrint.TAuditMvPrintout.gm
        {
            /// <summary>
            /// Reading AuditPrint.TAuditMvPrintout.gm.biu forces the parent class reference to
            /// initialise, so the parent link is set here.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TPrintAuditReportSettingsSve).TypeHandle; FClassParent = AuditPrint.TAuditMvPrintout.gm.biu; }
            static Meta()
            {
                // The singleton is stored before the printout class's static constructor is forced
                // to run.
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintAuditReportSettingsSve).TypeHandle);
            }
            
            /// <summary>
            /// Builds the page top to bottom. The order of TextPrint and NewRow calls is the page
            /// layout: each TextPrint places text at the given column on the current row, and
            /// NewRow moves on.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                // Frame carries Report and BasicAddress so that each helper gets both through one
                // ref argument.
                PrintBodyContentFrame Frame = new PrintBodyContentFrame();
                Frame.Report = Report;
                Frame.BasicAddress = BasicAddress;
                // The model at BasicAddress must be a TMvAuditReportSveModel, or the cast throws
                // InvalidCastException before anything is printed.
                AuditReportSveDocumentUnit.TMvAuditReportSveModel ReportModel = (AuditReportSveDocumentUnit.TMvAuditReportSveModel)Frame.Report.MM.GetModelWithAddress(Frame.BasicAddress);
                AuditReportSveDocumentUnit.TRbCompanyType CompanyType = AuditReportSveFrameUnit.TAuditReportSveFrame.GetCompanyType(AuditReportSveFrameUnit.TAuditReportSveFrame.Meta.Instance, ReportModel);
                // The ordinal of CompanyType, held as a byte, lets the tests below select company
                // types by half-open ranges such as 5 <= kind < 8.
                byte CompanyKind = (byte) CompanyType;

                // Bold heading at column 0, then the text from CompanyTypeToStr on its own row,
                // then an empty row before the next section.
                Frame.Report.TextPrint("Företagsform:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Frame.Report.TextPrint(AuditReportSveDocumentUnit.TMvAuditReportSveModel.CompanyTypeToStr(AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance, CompanyType), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                Frame.Report.TextPrint("Justering av innehåll", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                // Each settings item is printed by ElementSveAuthor or ElementSveAuthorAlternative
                // with a key, a column offset and a label. In each pair the alternative label goes
                // at column 50, and the first call passes false as its last argument while the
                // alternative passes true.
                TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "author-singular", 0, "Jag", false);
                TPrintAuditReportSettingsSve.ElementSveAuthorAlternative(ref Frame, "author-singular", 50, "Vi", true);
                // Kinds 5, 6 and 7 get the board pair; for example, kind 6 passes because 6 >= 5
                // and 6 < 8.
                if ( CompanyKind >= 5u && CompanyKind < 8u )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "the-board", 0, "Styrelsen", false);
                    TPrintAuditReportSettingsSve.ElementSveAuthorAlternative(ref Frame, "the-board", 50, "Förvaltaren", true);
                }
                // Only kinds 1 and 2 get the profit pair; kind 3 fails because 3 < 3 is false.
                if ( CompanyKind >= 1u && CompanyKind < 3u )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "made-profit", 0, "Vinsten disp.", false);
                    TPrintAuditReportSettingsSve.ElementSveAuthorAlternative(ref Frame, "made-profit", 50, "Förlusten beh.", true);
                }
                // ctAB is matched by name, so these two items do not depend on its ordinal.
                if ( CompanyType == AuditReportSveDocumentUnit.TRbCompanyType.ctAB )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "proposes-dividend", 0, "Styrelsen föreslår vinstutdelning (ISA)", true);
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "articles-of-association-contain-dividends", 0, "Bolagsordningen innehåller stadganden om vinstutdelning (ISA)", true);
                }
                // Empty row separating the paired items from the single items that follow.
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                if ( CompanyKind >= 1u && CompanyKind < 3u )
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "CEO", 0, "VD", true);
                // Printed for kinds 1, 2, 5, 6 and 7. Kind 3 fails both branches because it is not
                // below 3 and not at least 5.
                if ( CompanyKind >= 1u && ( CompanyKind < 3u || ( CompanyKind >= 5u && CompanyKind < 8u ) ) )
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "one-member", 0, "En ledamot", true);
                // No test here, so this item is printed for every company type.
                TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "firm-is-elected-auditor", 0, "Byrån är vald revisor", true);
                // Kinds 1 through 5; kind 6 is left out since 6 < 6 is false.
                if ( CompanyKind >= 1u && CompanyKind < 6u )
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "parent-company", 0, "Moderbolag", true);
                if ( CompanyType == AuditReportSveDocumentUnit.TRbCompanyType.ctAB )
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "list-ABL-21-10", 0, "Förteckning enl. ABL 21:10", true);

                // Kinds 1 to 5 and 8 to 10 get this block. Kind 7 skips it, being neither below 6
                // nor at least 8.
                if ( CompanyKind >= 1u && ( CompanyKind < 6u || ( CompanyKind >= 8u && CompanyKind < 11u ) ) )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "cash-flow-statement-in-annual-report", 0, "Kassaflödesanalys ingår i årsredovisningen (ISA)", true);
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "annual-report-in-printed-version", 0, "Årsredovisningen ingår i tryckt version på sidorna (ISA)", true);
                    // The values are printed at column 6, indented under the items above, each on
                    // its own row.
                    Frame.Report.TextPrint(TPrintAuditReportSettingsSve.ValueString(ref Frame, "print-pages"), 6.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    Frame.Report.TextPrint(TPrintAuditReportSettingsSve.ValueString(ref Frame, "date-of-auditors-report-last-year"), 6.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                }
                // Runs for ctAB and for kinds 3 and 4; for example, kind 4 passes 4 >= 3 and 4 <
                // 5.
                if ( CompanyType == AuditReportSveDocumentUnit.TRbCompanyType.ctAB || ( CompanyKind >= 3u && CompanyKind < 5u ) )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "annual-report-was-not-revised-last", 0, "Årsredovisningen reviderades inte föregående år (ISA)", true);
                    Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                }
                // Kinds 8, 9 and 10 only.
                if ( CompanyKind >= 8u && CompanyKind < 11u )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "other-committee", 0, "Annan nämnd i det reg. trossamfundet", true);
                    Frame.Report.TextPrint("Nämnd:", 6.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    // No NewRow comes between this call and the label, so the committee value,
                    // with its fixed suffix appended, lands at column 50 on the same row as the
                    // label at column 6.
                    Frame.Report.TextPrint(TPrintAuditReportSettingsSve.ValueString(ref Frame, "committee") + "- nämnden/s", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                }
                // Kinds 5, 6 and 7 only. Their regulation text is printed as long text from column
                // 6 to the position GlueToRightMargin returns.
                if ( CompanyKind >= 5u && CompanyKind < 8u )
                {
                    TPrintAuditReportSettingsSve.ElementSveAuthor(ref Frame, "regulations", 0, "Föreskrifter i stiftelseförordnandet", true);
                    Frame.Report.LongTextPrint(TPrintAuditReportSettingsSve.ValueString(ref Frame, "regulation-text"), 6.0, Frame.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                    Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                }
                // Empty row before the signature section.
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                // Label at column 0 and value at column 50 share a row, and each pair is closed by
                // NewRow.
                Frame.Report.TextPrint("Underskrift", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Frame.Report.TextPrint("Ort:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.TextPrint(TPrintAuditReportSettingsSve.ValueString(ref Frame, "sign-place"), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Frame.Report.TextPrint("Datum:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.TextPrint(TPrintAuditReportSettingsSve.ValueString(ref Frame, "sign-date"), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                // The three column headings sit at 0, 50 and 100, matching the positions of the
                // grid values printed below.
                Frame.Report.TextPrint("För underskrift:", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Frame.Report.TextPrint("Förnamn", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.TextPrint("Efternamn", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.TextPrint("Revisors titel", 100.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                // The signer list sits at a child address built from BasicAddress and
                // "signer-list". The model there must be a TGridMd, or the cast throws.
                MvModelUnit.TGridMd SignPerson = (MvModelUnit.TGridMd)Frame.Report.MM.GetModelWithAddress(new MvModelUnit.TAddress(Frame.BasicAddress, "signer-list", default(MvModelUnit.TAddress.__nfe5fc5a67987b8b69b9e7ad3)));
                // RowCount is read once before the loop; with zero rows only the headings above
                // are printed.
                int SignPersonCount = SignPerson.RowCount();
                for (int i = 0; i < SignPersonCount; i++)
                {
                    // GetCell is called with the column first, then the row. Columns 0, 1 and 2
                    // print at 0, 50 and 100, and a cell that is not a TStrMd makes the cast
                    // throw.
                    Frame.Report.TextPrint(((MvModelUnit.TStrMd)SignPerson.GetCell(0, i)).Value, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    Frame.Report.TextPrint(((MvModelUnit.TStrMd)SignPerson.GetCell(1, i)).Value, 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    Frame.Report.TextPrint(((MvModelUnit.TStrMd)SignPerson.GetCell(2, i)).Value, 100.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                    Frame.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                }
            }
            
            /// <summary>
            /// Forwards the four arguments in order to the constructor and returns the new printout
            /// as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintAuditReportSettingsSve(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
            
        }
        
    }
    
}
