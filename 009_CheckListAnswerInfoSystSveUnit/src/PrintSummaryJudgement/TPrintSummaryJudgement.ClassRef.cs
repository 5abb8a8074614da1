/*
 * Prints the summary-judgement form. PrintBodyContent fetches the detail model at BasicAddress
 * through Report.MM and loads captions from AI_SummaryJudgement.txt. It prints the grid through
 * TPrintSummaryJudgement.PrintGrid. Next it prints the note memo under caption 2 and then the
 * description memo under caption 1, each followed by a one-and-a-half row. The list from index 3
 * goes to TPrintSummaryJudgement.PrintBottomListEndless, and the attachment list is printed last.
 * Unlike the description forms, the class object sa derives from gm and takes biu as its parent.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using PrintDescriptionListUnit;
using AccountsManagerUnit;
using AuditAppRes;
using AuditFormMdUnit;
using AuditPrint;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;

namespace PrintSummaryJudgement
{
  [TUnitName("PrintSummaryJudgement")]
  public partial class TPrintSummaryJudgement : AuditPrint.TAuditMvPrintout
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class sa : gm
    {
      public sa()
      {
        FInstanceTypeHandle = typeof(TPrintSummaryJudgement).TypeHandle;
        FClassParent = biu;
      }

      /// <summary>
      /// Assigns a new sa to bua, then forces TPrintSummaryJudgement's static initializer to run.
      /// </summary>
      static sa()
      {
        bua = new sa();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintSummaryJudgement).TypeHandle);
      }

      public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
      {
        TStringList Teckentexterna = new TStringList();

        try
        {
          TMd DetailModel;
          // This lookup goes through Report.MM. The two memo lookups below go through the storage
          // unit's ModelManager instead.
          DetailModel = Report.MM.GetModelWithAddress(BasicAddress);

          AuditPrint.Units.AuditPrint.FillStringListFromFile(Teckentexterna,@"AI_SummaryJudgement.txt");

          // PrintGrid receives the whole caption list, and caption 0 is not read directly in this
          // method.
          TPrintSummaryJudgement.PrintGrid(BasicAddress, DetailModel, Report, Teckentexterna);

          string DescriptionStr;
          string FreeTextStr;

          // Reads the note text stored at BasicAddress + "/notetext-memo". The cast throws if the
          // model there is not a TStrMd.
          FreeTextStr = (((((TStrMd)((((TAuditStorageUnit)(Report.AppStorageUnit)))
            .ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("notetext-memo"))))).Value)));

          // The note is printed before the description even though its caption index, 2, is
          // higher. It needs at least three caption lines.
          if(((((Teckentexterna.Count > 2)) && ((!string.IsNullOrEmpty(FreeTextStr))))))
          {
            Report.PrintMemo(Teckentexterna.get_Strings(2), FreeTextStr);
            // This spacing row is added only when the note was printed, so a blank note leaves no
            // gap.
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsOneAndHalf,6,null);
          }

          // The description is read from BasicAddress + "/descriptiontext-memo" and likewise must
          // be a TStrMd.
          DescriptionStr = (((((TStrMd)((((TAuditStorageUnit)(Report.AppStorageUnit)))
            .ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("descriptiontext-memo"))))).Value)));

          // Caption 1 must exist (Count > 1) and the description must be non-empty.
          if(((((Teckentexterna.Count > 1)) && ((!string.IsNullOrEmpty(DescriptionStr))))))
          {
            Report.PrintMemo(Teckentexterna.get_Strings(1), DescriptionStr);
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsOneAndHalf,6,null);
          }

          // This calls the class's own PrintBottomListEndless, starting at index 3, with no
          // class-object argument, unlike the TPrintAI_Base version.
          TPrintSummaryJudgement.PrintBottomListEndless(BasicAddress, Teckentexterna, 3, Report);
        }
        finally
        {
          // The list is freed on every path. If an exception propagates, the attachment list is
          // skipped.
          Teckentexterna.Free();
        };

        Report.PrintAttachmentList(MvFormItemMd);
      }

      /// <summary>
      /// Returns a new TPrintSummaryJudgement built from the report name, storage unit, form item
      /// and form address.
      /// </summary>
      public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintSummaryJudgement(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
    }
  }
}
