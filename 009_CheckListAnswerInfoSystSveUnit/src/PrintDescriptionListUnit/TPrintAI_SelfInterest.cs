/*
 * Prints the self-interest description body. It fills a string list from AI_SelfInterest.txt and
 * prints the stored description memo under caption 0. The list from index 1 is then passed to
 * TPrintAI_Base.PrintBottomListEndless, and the form's attachments close the body.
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
  public partial class TPrintAI_SelfInterest : TPrintAI_Base
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class rv : rj
    {
      public rv()
      {
        FInstanceTypeHandle = typeof(TPrintAI_SelfInterest).TypeHandle;
        FClassParent = btj;
      }

      /// <summary>
      /// Stores a new rv in btv, then runs TPrintAI_SelfInterest's static initializer.
      /// </summary>
      static rv()
      {
        btv = new rv();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_SelfInterest).TypeHandle);
      }

      public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
      {
        TStringList Teckentexterna = new TStringList();

        try
        {

          AuditPrint.Units.AuditPrint.FillStringListFromFile(Teckentexterna,@"AI_SelfInterest.txt");

          string DescriptionStr;
          // The address is BasicAddress followed by "/descriptiontext-memo". The cast to TStrMd
          // throws for any other model type.
          DescriptionStr = (((((TStrMd)((((TAuditStorageUnit)(Report.AppStorageUnit)))
            .ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("descriptiontext-memo"))))).Value)));

          // Both a first caption line and a non-empty description are needed. If either is
          // missing, no memo is printed.
          if(((((Teckentexterna.Count > 0)) && ((!string.IsNullOrEmpty(DescriptionStr))))))
          {
            Report.PrintMemo(Teckentexterna.get_Strings(0), DescriptionStr);
          }

          TPrintAI_Base.PrintBottomListEndless(this, BasicAddress, Teckentexterna, 1, Report);
        }
        finally
        {
          // Freeing in finally covers both normal and failing paths. After a failure, the
          // attachment list is skipped.
          Teckentexterna.Free();
        };

        Report.PrintAttachmentList(MvFormItemMd);
      }

      /// <summary>
      /// Builds a TPrintAI_SelfInterest for the given report name, storage unit, form item and form
      /// address.
      /// </summary>
      public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintAI_SelfInterest(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
    }
  }
}
