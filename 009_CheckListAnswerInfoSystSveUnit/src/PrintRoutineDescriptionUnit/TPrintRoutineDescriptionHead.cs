/*
 * Prints the body of the routine description head form, taking section headings from
 * RoutineDescriptionHead.txt and pairing each with content from the model tree or from the
 * conclusions list, then finishing with the attachment list. The heading list is created locally
 * and freed in a finally block; the class object also provides the factory that builds this
 * printout.
 */
using AccountsManagerUnit;
using AuditPrint;
using AuditPrint.Units;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintRoutineDescriptionUnit;
using ReportTypesUnit;
using System;
namespace PrintRoutineDescriptionUnit {
    [Borland.Delphi.TUnitNameAttribute("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescriptionHead : AuditPrint.TAuditMvPrintout {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class PrintRoutineDescriptionHeadClass : AuditPrint.TAuditMvPrintout.gm {
            public PrintRoutineDescriptionHeadClass() {
                FInstanceTypeHandle = typeof(TPrintRoutineDescriptionHead).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }
            static PrintRoutineDescriptionHeadClass() {
                bsq = new TPrintRoutineDescriptionHead.PrintRoutineDescriptionHeadClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintRoutineDescriptionHead).TypeHandle);
            }
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
                Borland.Vcl.TStringList headings = new Borland.Vcl.TStringList();
                try {
                    string memoText;
                    // The check list and the description memo both need at least two heading
                    // lines; if FillStringListFromFile reports failure or fewer lines were read,
                    // the whole section is skipped.
                    if (AuditPrint.Units.AuditPrint.FillStringListFromFile(headings, "RoutineDescriptionHead.txt") && headings.Count > 1) {
                        Report.PrintCheckList(headings.get_Strings(0), MvFormItemMd);
                        // With BasicAddress "A" the address is "A/descriptiontext-memo"; the model
                        // found there must be a TStrMd, or the cast throws.
                        memoText = ((MvModelUnit.TStrMd)Report.MM.GetModelWithAddress(string.Concat(BasicAddress, "/", "descriptiontext-memo"))).Value;
                        if (!string.IsNullOrEmpty(memoText)) Report.PrintMemo(headings.get_Strings(1), memoText);
                    }
                    // Fetched even when the heading file failed to load, so the conclusions below
                    // can still print without their heading.
                    AccountClaimConnectionUnit.IFormMemoList conclusions = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionConclusionOfTestsAndObservations(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.jn.blr, Report.AppStorageUnit, "");
                    if (headings.Count > 2 && conclusions != null) {
                        Report.TextPrint(headings.get_Strings(2), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeftJustify);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    if (conclusions != null) {
                        int lastIndex = conclusions.FormCount - 1;
                        // With FormCount 0, lastIndex is -1 and the loop body never runs; with 3
                        // forms, indexes 0 to 2 print, and a custom row spacing of 6 comes before
                        // the second and third.
                        for (int index = 0; index <= lastIndex; index++) {
                            if (index != 0) Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                            Report.TextPrint(conclusions[index], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeftJustify);
                            Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                            Report.LongTextPrint(conclusions.get_Memos(index), 0d, (double)Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TRowSpacing.rsNormal, 0);
                        }
                    }
                    // A custom row spacing of 14 separates the closing memo from whatever was
                    // printed before it.
                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                    // Read no matter how many headings were loaded; only printing depends on a
                    // fourth heading and non-empty text.
                    memoText = ((MvModelUnit.TStrMd)Report.MM.GetModelWithAddress(string.Concat(BasicAddress, "/", "conclusion-memo"))).Value;
                    if (headings.Count > 3 && !string.IsNullOrEmpty(memoText)) Report.PrintMemo(headings.get_Strings(3), memoText);
                } finally {
                    headings.Free();
                }
                // Outside the try block, so the attachment list is printed only when the body
                // finished without an exception.
                Report.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintRoutineDescriptionHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
        }
    }
}
