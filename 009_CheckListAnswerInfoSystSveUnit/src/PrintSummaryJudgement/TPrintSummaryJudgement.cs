/*
 * Prints the summary judgement section in a fixed order: a grid taken from the model at the base
 * address itself, an optional note memo, an optional description memo, a bottom list, and then the
 * attachment list. Captions come from AI_SummaryJudgement.txt and are shared by every step. Index
 * 2 heads the note, index 1 heads the description, and index 3 onward goes to
 * PrintBottomListEndless.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using AuditPrint;
using AuditPrint.Units;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Vcl;
using FontStyleSetUnit;
using CyveviaFrameUnit;
using CyveviaRowFrameUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using Borland.Vcl.Units;
namespace PrintSummaryJudgement
{
    [TUnitName("PrintSummaryJudgement")]
    public partial class TPrintSummaryJudgement : AuditPrint.TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class wx : AuditPrint.TAuditMvPrintout.fe
        {
            /// <summary>
            /// Singleton meta-object, set once by the static constructor.
            /// </summary>
            static public new wx cca;
            static wx ()
            {
                cca = new PrintSummaryJudgement.TPrintSummaryJudgement.wx();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintSummaryJudgement).TypeHandle);
            }
            public wx ()
            {
                FInstanceTypeHandle = typeof(TPrintSummaryJudgement).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.fe.bkp;
            }
            /// <summary>
            /// Each memo is printed only when its caption exists and __n5c13c701d68c16d38d30a747 of
            /// the text and "" is nonzero.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList lines;
                string note;
                string description;
                lines = new TStringList ();
                try
                {
                    // The grid model comes from Report.MM at BasicAddress itself. The memos below
                    // use the storage unit's model manager with child addresses instead.
                    var model = Report.MM;
                    var modelwithaddress = model.GetModelWithAddress (BasicAddress);
                    var gridModel = modelwithaddress;
                    AuditPrint.Units.AuditPrint.FillStringListFromFile (lines, "AI_SummaryJudgement.txt");
                    // The grid is printed before either memo and receives the whole caption list.
                    TPrintSummaryJudgement.PrintGrid (BasicAddress, gridModel, Report, lines);
                    var mdmodel = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                    string address = BasicAddress + "/" + "notetext-memo";
                    var noteModel = mdmodel.GetModelWithAddress (address);
                    var strmodel = (MvModelUnit.TStrMd) (noteModel);
                    note = strmodel.Value;
                    
                    // Each caption index is guarded by the count. The note needs at least three
                    // lines, so a shorter file skips it instead of failing.
                    if ((lines.Count > 2) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (note, "") != 0))
                    {
                        Report.PrintMemo (lines [2], note);
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportOneBlankLine, 6, null);
                    }
                    var descriptionManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                    string descriptionAddress = BasicAddress + "/" + "descriptiontext-memo";
                    var descriptionModel = descriptionManager.GetModelWithAddress (descriptionAddress);
                    var descriptionStrModel = (MvModelUnit.TStrMd) (descriptionModel);
                    description = descriptionStrModel.Value;
                    
                    // The description needs at least two lines. It prints after the note even
                    // though its caption index is lower.
                    if ((lines.Count > 1) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (description, "") != 0))
                    {
                        Report.PrintMemo (lines [1], description);
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportOneBlankLine, 6, null);
                    }
                    // The bottom list starts at caption index 3, after the three captions used
                    // above.
                    TPrintSummaryJudgement.PrintBottomListEndless (BasicAddress, lines, 3, Report);
                }
                finally
                {
                    lines.Free ();
                }
                // Sits after the finally, so it is skipped if the body throws.
                Report.PrintAttachmentList (MvFormItemMd);
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds a TPrintSummaryJudgement from the report name, storage unit, form item
                // and form address.
                return new PrintSummaryJudgement.TPrintSummaryJudgement (ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
}
