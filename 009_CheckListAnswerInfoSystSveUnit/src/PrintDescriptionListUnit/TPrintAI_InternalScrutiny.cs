/*
 * Prints the internal-scrutiny body. It loads captions from AI_InternalScrutiny.txt and prints the
 * list from index 0 through TPrintAI_Base.PrintTopListEndless. It then prints two integer amounts,
 * the audit-related and the non-audit ones, each prefixed by caption 6 or 7. Next comes the
 * description memo under caption 8, then the list from index 9 through PrintBottomListEndless, and
 * finally the attachments. The DocIdStr and DocIdStrPrev pair controls whether the memo is printed
 * at all.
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

namespace PrintDescriptionListUnit
{
  [TUnitName("PrintDescriptionListUnit")]
  public partial class TPrintAI_InternalScrutiny : TPrintAI_Base
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class rn : rj
    {
      public rn()
      {
        FInstanceTypeHandle = typeof(TPrintAI_InternalScrutiny).TypeHandle;
        FClassParent = btj;
      }

      static rn()
      {
        btn = new rn();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_InternalScrutiny).TypeHandle);
      }

      public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
      {
        TStringList Teckentexterna = new TStringList();
        // DocIdStr is compared with the description at the memo test, so whatever value it holds
        // then decides whether the memo prints.
        string DocIdStr = "";
        string DocIdStrPrev = "";

        try
        {
          TAuditStorageUnit AppStorageUnit;
          // The cast lets ModelManager be reached for the three model lookups below.
          AppStorageUnit = ((TAuditStorageUnit)(Report.AppStorageUnit));

          AuditPrint.Units.AuditPrint.FillStringListFromFile(Teckentexterna,"AI_InternalScrutiny.txt");

          // The top list starts at index 0. The captions read directly in this method are 6, 7 and
          // 8, and the bottom list takes over at 9.
          TPrintAI_Base.PrintTopListEndless(this, BasicAddress, Teckentexterna, 0, Report);

          int PropValueInt;
          // The cast to TIntMd throws if the model at BasicAddress + "/auditrelated_intedit" is of
          // another type.
          PropValueInt = ((TIntMd)AppStorageUnit.ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("auditrelated_intedit"))))
            .Value;
          string ValueStr;
          // The integer is converted and formatted in the currency format with no decimal places.
          // This runs even when the value is zero and the result is unused.
          ValueStr = Borland.Vcl.Units.SysUtils.FloatToStrF(PropValueInt,Borland.Vcl.TFloatFormat.ffCurrency,8,0);

          // A zero amount prints neither text nor a new row, so the line vanishes from the
          // printout.
          if((PropValueInt != 0))
          {
            // With 6 or fewer caption lines, the amount text is skipped, but the row below is
            // still advanced.
            if((Teckentexterna.Count > 6))
            {
              Report.TextPrint(((Teckentexterna.get_Strings(6)) + (ValueStr)),0,AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal),ReportTypesUnit.TTabAlignment.taLeft);
            }
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

            // DocIdStrPrev has not been reassigned yet at this point, so DocIdStr keeps its
            // starting value.
            DocIdStr = DocIdStrPrev;
          }

          PropValueInt = ((TIntMd)AppStorageUnit.ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("nonaudit_intedit"))))
            .Value;
          // ValueStr is reused for the second amount, formatted the same way.
          ValueStr = Borland.Vcl.Units.SysUtils.FloatToStrF(PropValueInt,Borland.Vcl.TFloatFormat.ffCurrency,8,0);

          if((PropValueInt != 0))
          {
            if((Teckentexterna.Count > 7))
            {
              Report.TextPrint(((Teckentexterna.get_Strings(7)) + (ValueStr)),0,AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal),ReportTypesUnit.TTabAlignment.taLeft);
            }

            // This row uses one-and-a-half spacing with the argument 23, unlike the normal spacing
            // after the first amount.
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsOneAndHalf,23,null);

            // This has the same effect as the earlier copy: DocIdStrPrev still holds its starting
            // value here.
            DocIdStr = DocIdStrPrev;
          }

          string DescriptionStr;
          DescriptionStr = (((((TStrMd)AppStorageUnit.ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("descriptiontext-memo"))))
            .Value)));

          // This is the only reassignment of DocIdStrPrev, and it happens after both copies into
          // DocIdStr.
          DocIdStrPrev = DescriptionStr;

          // DocIdStr still equals its initial empty value, so this block in effect runs whenever
          // the description is non-empty.
          if(((!string.IsNullOrEmpty(DocIdStrPrev)) && ((((DocIdStrPrev) != (DocIdStr))))))
          {
            // The memo itself also needs a ninth caption line (Count > 8).
            if((((Teckentexterna.Count > 8)) && ((!string.IsNullOrEmpty(DescriptionStr)))))
            {
              Report.PrintMemo(Teckentexterna.get_Strings(8),DescriptionStr);
            }

            // The spacing row is added whenever the outer test passes, even if the caption was
            // missing and no memo was printed.
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsOneAndHalf,23,null);
          }

          TPrintAI_Base.PrintBottomListEndless(this, BasicAddress, Teckentexterna, 9, Report);
        }
        finally
        {
          // The caption list is freed on every path. If an exception is raised, the attachment
          // list below is skipped.
          Teckentexterna.Free();
        };

        Report.PrintAttachmentList(MvFormItemMd);
      }

      /// <summary>
      /// Builds a TPrintAI_InternalScrutiny from the report name, storage unit, form item and form
      /// address.
      /// </summary>
      public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintAI_InternalScrutiny(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
    }
  }
}
