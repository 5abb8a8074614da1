/*
 * Prints the routine-description consideration form: a heading, then each form name and memo from
 * the list returned by GetRoutineDescriptionConclusionOfTestsAndObservations, then the form's own
 * conclusion memo and the attachment list. Everything except the attachment list depends on
 * RoutineDescriptionConsider.txt loading.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using AuditPrint;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using AccountClaimConnectionUnit;
using MvRoutineDescriptionUnit;
using ReportTypesUnit;
using Sys = Borland.Delphi.Units.System;
using Units = AuditPrint.Units;

namespace PrintRoutineDescriptionUnit
{
    [TUnitName("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescriptionConsider : TAuditMvPrintout
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class RoutineDescriptionConsiderMeta : TAuditMvPrintout.gm
        {
            public RoutineDescriptionConsiderMeta()
            {
                FInstanceTypeHandle = typeof(TPrintRoutineDescriptionConsider).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static RoutineDescriptionConsiderMeta() { bss = new RoutineDescriptionConsiderMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintRoutineDescriptionConsider).TypeHandle); }
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                int I;
                string Conclusion;
                TStringList ResourceStrings = new TStringList();
                try
                {
                    if (Units.AuditPrint.FillStringListFromFile(ResourceStrings, "RoutineDescriptionConsider.txt"))
                    {
                        // When this returns null, the heading and the loop are skipped, but the
                        // gap row and conclusion memo below still print.
                        IFormMemoList MemoList = TMvRoutineDescriptionModel.GetRoutineDescriptionConclusionOfTestsAndObservations(TMvRoutineDescriptionModel.jn.blr, Report.AppStorageUnit, "");
                        string FileText = "";
                        if (MemoList != null)
                        {
                            Report.TextPrint(ResourceStrings.get_Strings(0), 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faIndent1), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.rsNormal);
                        }

                        // The null test in the loop condition makes a null list run zero times. A
                        // gap row of rsDouble and 6 goes before every entry except the first, so
                        // three forms give two gaps. Each entry then prints its name, a new row,
                        // and its memo through LongTextPrint with 0 and
                        // Report.GlueToRightMargin().
                        for (I = 0; MemoList != null && I <= MemoList.FormCount - 1; I++)
                        {
                            FileText = MemoList[I];
                            if (I != 0)
                            {
                                Report.NewRow(TRowSpacing.rsDouble, 6, null);
                            }

                            Report.TextPrint(FileText, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faIndent1), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.rsNormal);
                            Report.LongTextPrint(MemoList.get_Memos(I), 0, Report.GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TRowSpacing.rsNormal, 0);
                        }

                        // This rsDouble gap of 14 separates the list from the conclusion and is
                        // added even when the list is empty or null.
                        Report.NewRow(TRowSpacing.rsDouble, 14, null);
                        Conclusion = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "conclusion-memo")).Value;
                        // Only heading 3 is used for the conclusion; the memo prints when Count
                        // exceeds 3 and Sys.__n5c13c701d68c16d38d30a747 of the text and "" is
                        // non-zero.
                        if ((ResourceStrings.Count > 3) && (Sys.__n5c13c701d68c16d38d30a747(Conclusion, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(3), Conclusion);
                        }
                    }
                }
                finally
                {
                    ResourceStrings.Free();
                }

                // Printed after the finally block, so after a normal exit attachments appear even
                // when the headings file failed to load.
                Report.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintRoutineDescriptionConsider(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
}
