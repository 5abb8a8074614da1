using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.VclAdoDb;
using Borland.VclXmlRtl;
using AccountsManagerUnit;
using AccountsManagerConstsUnit;
using AddressManagerUnit;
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
using MvExternalDocument1ModelUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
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
using TemplateManagementUnit;

namespace MvSummaryJudgeMentListUnit
{
  [TUnitName("MvSummaryJudgeMentListUnit")]
  public partial class TMvSummaryJudgementListModel : AuditFormMdUnit.TAuditFormMd
  {
    /// <summary>
    /// Class for the summary judgement form model; the constructor records the model type and its
    /// parent class, and the static constructor creates the single instance.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class ry : gf
    {
      public ry()
      {
        FInstanceTypeHandle = typeof(TMvSummaryJudgementListModel).TypeHandle;
        FClassParent = bin;
      }

      /// <summary>
      /// Runs the model type's static constructor once the instance is stored.
      /// </summary>
      static ry()
      {
        bty = new ry();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvSummaryJudgementListModel).TypeHandle);
      }

      /// <summary>
      /// Group string and form id are the same literal; change both together if either is renamed.
      /// </summary>
      public override string GroupString()
      {
        return "summary-judgement";
      }

      /// <summary>
      /// Fixed form id, shared with the group string above.
      /// </summary>
      public override string HardCodedFormId()
      {
        return "summary-judgement";
      }

      /// <summary>
      /// Returns a new summary judgement model for a form item.
      /// </summary>
      public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TMvSummaryJudgementListModel(ItemMd);

      /// <summary>
      /// Returns a new summary judgement model read from an XML element, passing on the file
      /// version.
      /// </summary>
      public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))]TMd.__n61fe8b8c67aa6043a72eb7fa l) => new TMvSummaryJudgementListModel(ModelElement,FileVersion,l);
    }
  }
}
