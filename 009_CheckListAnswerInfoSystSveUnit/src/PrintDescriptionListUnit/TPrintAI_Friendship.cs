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
  public partial class TPrintAI_Friendship : TPrintAI_Base
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class rr : rj
    {
      public rr()
      {
        FInstanceTypeHandle = typeof(TPrintAI_Friendship).TypeHandle;
        FClassParent = btj;
      }

      /// <summary>
      /// Stores a new rr in btr, then runs TPrintAI_Friendship's static initializer.
      /// </summary>
      static rr()
      {
        btr = new rr();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_Friendship).TypeHandle);
      }

      public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
      {
        TStringList Teckentexterna = new TStringList();

        try
        {

          AuditPrint.Units.AuditPrint.FillStringListFromFile(Teckentexterna,@"AI_Friendship.txt");

          string DescriptionStr;
          // The lookup address is BasicAddress plus "/descriptiontext-memo". For example, "x/y"
          // becomes "x/y/descriptiontext-memo". The cast throws if the model found there is not a
          // TStrMd.
          DescriptionStr = (((((TStrMd)((((TAuditStorageUnit)(Report.AppStorageUnit)))
            .ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("descriptiontext-memo"))))).Value)));

          // The memo is skipped when the caption file gave no lines or the description is null or
          // empty, so a blank field prints nothing.
          if(((((Teckentexterna.Count > 0)) && ((!string.IsNullOrEmpty(DescriptionStr))))))
          {
            Report.PrintMemo(Teckentexterna.get_Strings(0), DescriptionStr);
          }

          TPrintAI_Base.PrintBottomListEndless(this, BasicAddress, Teckentexterna, 1, Report);
        }
        finally
        {
          // The list is released in finally even when the file read or a model lookup throws. An
          // exception then propagates, and the attachment list below is never reached.
          Teckentexterna.Free();
        };

        Report.PrintAttachmentList(MvFormItemMd);
      }

      /// <summary>
      /// Builds a TPrintAI_Friendship for the named report, storage unit, form item and form
      /// address, and returns it as object.
      /// </summary>
      public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintAI_Friendship(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
    }
  }
}
