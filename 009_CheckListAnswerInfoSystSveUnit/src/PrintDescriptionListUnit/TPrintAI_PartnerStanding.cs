/*
 * Prints the partner-standing body. Captions come from AI_PartnerStanding.txt. The list is printed
 * from index 0 through TPrintAI_Base.PrintTopListEndless. Caption 2 then labels the description
 * memo, the list from index 3 goes to PrintBottomListEndless, and the attachment list follows.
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
  public partial class TPrintAI_PartnerStanding : TPrintAI_Base
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class rp : rj
    {
      public rp()
      {
        FInstanceTypeHandle = typeof(TPrintAI_PartnerStanding).TypeHandle;
        FClassParent = btj;
      }

      /// <summary>
      /// Puts a new rp into btp, then forces TPrintAI_PartnerStanding's static initializer to run.
      /// </summary>
      static rp()
      {
        btp = new rp();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_PartnerStanding).TypeHandle);
      }

      public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
      {
        TStringList Teckentexterna = new TStringList();

        try
        {

          AuditPrint.Units.AuditPrint.FillStringListFromFile(Teckentexterna,@"AI_PartnerStanding.txt");

          TPrintAI_Base.PrintTopListEndless(this, BasicAddress, Teckentexterna, 0, Report);

          string DescriptionStr;
          // Reads the TStrMd at BasicAddress + "/descriptiontext-memo". A different model type
          // makes the cast throw.
          DescriptionStr = (((((TStrMd)((((TAuditStorageUnit)(Report.AppStorageUnit)))
            .ModelManager.GetModelWithAddress(((((BasicAddress) + ("/"))) + ("descriptiontext-memo"))))).Value)));

          // The memo needs at least three caption lines (Count > 2) and a non-empty description.
          if(((((Teckentexterna.Count > 2)) && ((!string.IsNullOrEmpty(DescriptionStr))))))
          {
            Report.PrintMemo(Teckentexterna.get_Strings(2), DescriptionStr);
          }

          // The bottom list starts at 3, just after the memo caption at index 2.
          TPrintAI_Base.PrintBottomListEndless(this, BasicAddress, Teckentexterna, 3, Report);
        }
        finally
        {
          // The list is released on every path. If an exception occurs, the attachment list is not
          // printed.
          Teckentexterna.Free();
        };

        Report.PrintAttachmentList(MvFormItemMd);
      }

      /// <summary>
      /// Creates a TPrintAI_PartnerStanding from the report name, storage unit, form item and form
      /// address.
      /// </summary>
      public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintAI_PartnerStanding(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
    }
  }
}
