/*
 * Defines the class object rz for TMvSummaryJudgementListFrame, a VCL frame that also implements
 * IAuditViewGui. rz stores the frame's type handle and takes __nb235c1e93c71e7796b98d39c as its
 * parent class object. Its single factory method creates a frame owned by the given component. Its
 * static constructor stores the first rz in btz and forces the frame type's own static
 * initialization, so code that gets the frame through rz finds that initialization already done.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Constants;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Buttons;
using Borland.Vcl.Controls;
using Borland.Vcl.Extctrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Menus;
using Borland.Vcl.Stdctrls;
using Borland.VclAdoDb;
using Borland.VclXmlRtl;
using MiscClasses;
using ReportPrint;
using AccountsManagerUnit;
using AccountsManagerConstsUnit;
using TellanexDocumentGeneratorUnit;
using ApplicationConnectionUnit;
using AuditApp_tlb;
using AuditAppRes;
using AuditConsts;
using AuditConstsProp;
using AuditExternalDocument1Unit;
using AuditFormMdUnit;
using AuditInformUnit;
using AuditLocalConsts;
using AuditMvViewUnit;
using AuditPrint;
using AuditRemovalUnit;
using AuditResStr;
using AuditReviewForm_sveUnit;
using AuditStorageUnit;
using AuditTruncUnit;
using BaseAppStorageUnit;
using DelfForms;
using FileDataChangeUnit;
using Firma;
using InfraReviewFormUnit;
using Mainunit_NJ_FocusOnCheatingUnit;
using MainUnit_NJ_FocusOnCheatingRes;
using MainUnit_NJ_FocusOnCheatingResStr;
using Observer;
using PCSIntTypesUnit;
using SkatteRegelKollUnit;
using Mesc;
using DelfCon;
using DelfConsts;
using DelfCon_tlb;
using MvCheckList_tlb;
using MvExternalDocument1ModelUnit;
using MvModelUnit;
using MvNJDokumentListUnit;
using MvViewUnit;
using NJServerConnectionUnit;
using Redovisdok;
using ReportGeneratorUnit;
using ReportPrintUnit;
using ReportTypesUnit;
using StorageUnit;
using WordProcessorUnit;
using SieUnit;
using AccountsManager_sveUnit;
using LicenseUnit;
using MvSummaryJudgeMentListUnit;
using NJMvCommon_Utils_sveUnit;
using TemplateManagementUnit;

namespace MvSummaryJudgementListViewUnit
{
  [TUnitName("MvSummaryJudgementListViewUnit")]
  public partial class TMvSummaryJudgementListFrame : TFrame, IAuditViewGui
  {
    /// <summary>
    /// Derives from the frame-level class object type of TFrame, not from a form-model metaclass,
    /// because this class object creates a view rather than a model.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class rz : TFrame.__nfdc455896f880c51fe8dffc6
    {
      public rz()
      {
        FInstanceTypeHandle = typeof(TMvSummaryJudgementListFrame).TypeHandle;
        FClassParent = __nb235c1e93c71e7796b98d39c;
      }

      /// <summary>
      /// Creates the rz held in btz, then makes the runtime run TMvSummaryJudgementListFrame's
      /// static initializer before anything else uses the frame type.
      /// </summary>
      static rz()
      {
        btz = new rz();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvSummaryJudgementListFrame).TypeHandle);
      }

      /// <summary>
      /// Passes AOwner straight to the frame constructor, and the new frame is returned as object,
      /// so callers must cast it.
      /// </summary>
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) => new TMvSummaryJudgementListFrame(AOwner);
    }
  }
}
