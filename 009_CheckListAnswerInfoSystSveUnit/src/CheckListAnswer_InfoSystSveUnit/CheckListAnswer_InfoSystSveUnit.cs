/*
 * Gives each of three model classes a nested metadata class. Each nested class keeps one shared
 * instance of itself in a static field, binds it to the outer type's handle, links it to the
 * parent's shared metadata instance, and builds new outer objects on request. Its static
 * constructor fills the static field first and only then forces the outer type's static
 * constructor to run, so that constructor already sees the field set. Two of the metadata classes
 * also report a fixed form id and offer a second factory that loads the model from an XML node and
 * a file version.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Console;
using Borland.Delphi.DataModule;
using Borland.Delphi.System;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Types;
using Borland.Vcl.Buttons;
using Borland.Vcl.Controls;
using Borland.Vcl.Dbgrids;
using Borland.Vcl.Extctrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using MvNavigationTreeUnit;
using MvRuleUnit;
using MvRuleListUnit;
using MvRuleRefGroupUnit;
using MvReferenceNormUnit;
using MvConditionListUnit;
using MvCondSumRoleSelectionUnit;
using MvVariableUnit;
using udsAccount;
using udTAccountList;
using MvRefList2Unit;
using CheckListAnswerListUnit;
using MvMainPlatformUnit;
using udmAccounts;
using MvEditCondSumRoleTypeUnit;
using MvSumRoleTypeEditUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvFormElement2ModelUnit;
using MvBaseFormUnit;
using MvCopyFormRelatedNodeUnit;
using ElementModelUnit;
using MvReferenceSelectionUnit;
using MvSaveFormTransactionUnit;
using MvCreateTemplateUnit;
using MvSetTemplateUnit;
using MvFormattedText2Unit;
using MvDeletionConfirmationUnit;
using VarGlobalUnit;
using misUnit;
using ADODB;
using MvSpace_sveUnit;
using mis_DllUnit;
using mis_InitUnit;
using AA_FormUnit;
using MiMobileADODB;
using CheckListAnswer_InfoSystBaseUnit;
using MvMainFormPartCtrl1Unit;
using MvMainFormExtendedUnit;
using MvMainFormThreadUnit;
using MvPrintAllUnit;
using MvMainFormUnit;
using MvModelViewUnit;
using MvChecklistUnit;
using MvCheckListAnswerUnit;
using MvSelectUnit;
using MvCheckListAnswerDataModuleUnit;
using MvInfoSysDataModuleUnit;
using MvKnowledgeUnit;
using MvKnowLedgeDataModuleUnit;
using MvCheckListBaseUnit;
using MvRoutineDescriptionUnit;
using MvRelationshipDialogUnit;
using MvBaseForm_DataModuleUnit;
using MvCondSumRoleDialogUnit;
using MvCondSumRoleColDialogUnit;
using MvCondRoleDialogUnit;
using MvSumRoleDialogUnit;
using AccountConstantsUnit;
using MvRowKnowledgeRowUnit;
using MvRelKnowledgeRowBaseUnit;
using MvNLinkToVariable;
using MvRowKnowledgeRelationRowUnit;
using MvNormKnowledgeRelationWrapperRowUnit;
using MvColumnUnit;
using MvNormColumnUnit;
using MvCompanyRoutineEditUnit;
using AuditViewpointRootModelUnit;
using AuditViewpointModelUnit;
using MvNetui_sve;
using MvSimpleDialogUnit;
using MvTextDialogUnit;
using MvSimpleTextDialogUnit;
using MvSimpleTextEditDialogUnit;
using MvListDialogMdUnit;
using MvAccountCtrlUnit;
using MvBubbleHelpUnit;
using MvAdoQueryPlusUnit;
using MvCheckListAnswerMailViewDataModuleUnit;
using MvCheckListRoutineDescriptionUnit;
using MvCheckListAnswerSaveUnit;
using MvAccountLanguageUnit;
using MvVariableDescriptionUnit;
using MvContext_InfoSyst_SveUnit;
using MvCheckListAnswerControllerUnit;
using MvCheckListBaseControllerUnit;
using MvFormBaseClassUnit;
using MvVariableDescriptionDialogUnit;
using MvReferenceControl_InfoSyst_SveUnit;
using MvMainupdateLicensingRows;
using MvLicensedCustomerMemberRow;
using MvCustomerLicenseStatusRow;
using MvCheckListAnswerMailViewUnit;
using MvCtrlSelectUnit;
using MvFileToStrUnit;
using MvVariableDescriptionMemoryModelUnit;
using MvMainFormEKnowledgeMemoryModelUnit;
using MvVariableDescriptionMemoryModelWrapperUnit;
using MvMainAnswersWrapperUnit;
using AuditListAnswerRowUnit;
using MvMainAnswersRowUnit;
using AdjustmentRowUnit;
using EnrollmentDateChangeRowUnit;
using MvMAAccountingProposalRowUnit;
using ManagementReportRowUnit;
using ManagementReportVersionRowUnit;
using MvEAccountingProposalRowUnit;
using MvModelViewNavigationUnit;
using AccountGroupDataModuleUnit;
using AccountGroupUnit;
using AccountGroupListUnit;
using MvThreadUnit;
using FinancialSupportAccountingProposalRowUnit;
using CalculatedFinancialSupportAccountingProposalRowUnit;
using MeanValueAccountingProposalRowUnit;
using ManagementReportSpecialUnit;
using ManagementReportComponentUnit;
using ManagementReportComponentIdWrapperWrapperUnit;
using BisTranslationUnit;
using CalculatedAccountRowUnit;
using FolderUnit;
using ReportReportSelectionUnit;
using MvMainformNameModelUnit;
using MvMainFormOpenFileUnit;
using MvFormChildrenWordArrayMemoryModel;
using MvFormChildrenWordArrayWrapperUnit;
using MvMAFormChildrenWordUnit;
using MvEAFormChildrenUnit;
using MvMAFormChildrenTableControllerUnit;
using MvMAFormChildrenTableUnit;
using MvMAFormChildrenTableModelUnit;
using MvReportUnit;
using TranslationUnit;
using MvEDescriptionUnit;
using MvMADescriptionUnit;
using MvCompanyDescriptionDataModuleUnit;
using MvMADescriptionContextWrapperUnit;
using MvImportUnit;
using MvCheckListAnswerIdentityHelperUnit;
using MvAuditActionRowUnit;
using MvSniKodRowUnit;
using MvCheckListAnswersSection3NumbersUnit;
using MvRowSection3NumberRowUnit;
using MvSliceUnit;
using MvCheckListAnswerMaUnit;
using MvMAUi_sve;
using MvMAControllerUnit;
using MvMAControllerMainFormAnswersUnit;
using MvCheckListAnswerMoUnit;
using MvTemplateConditionSumRoleRowUnit;
using MvTemplateConditionRoleRowUnit;
using MvTemplateSumRoleRowUnit;
using MvRowKnowledgeRowUiUnit;
using MvTemplateKnowledgeRowUnit;
using MvRowKnowledgeTemplateRowUnit;
using MvKnowledgeForTemplateDataModuleUnit;
namespace CheckListAnswer_InfoSystSveUnit
{
  // Unit CheckListAnswer_InfoSystSveUnit
  [UnitName("CheckListAnswer_InfoSystSveUnit")]
  public class TChLiAnswer_InfoSysSve 
    : TChLiAnswer_InfoSysBase
  {
    
    /// <summary>
    /// Metadata class for TChLiAnswer_InfoSysSve. It derives from the base answer class's nested
    /// metadata type, so the chain of metadata classes follows the inheritance of the outer
    /// classes.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new class lb
      : TChLiAnswer_InfoSysBase.la
    {
      /// <summary>
      /// Runs once, on the first use of lb, and creates the single shared metadata object.
      /// </summary>
      static lb()
      {
        // The shared instance is stored before the outer type is initialized. Swapping these two
        // lines would leave bqi null while TChLiAnswer_InfoSysSve's static constructor runs.
        lb.bqi = new TChLiAnswer_InfoSysSve.lb();
        // Forces the outer type's static constructor to run now rather than on the outer type's
        // own first use. The runtime runs a static constructor at most once, so this call does
        // nothing if it has already run.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
      }
      
      public lb()
      {
        // Binds this metadata object to the runtime type it describes.
        this.FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
        // Copies the parent's shared metadata instance at construction time, so a later change to
        // bqh does not reach this object.
        this.FClassParent = TChLiAnswer_InfoSysBase.la.bqh;
      }
      
      /// <summary>
      /// The single metadata object for TChLiAnswer_InfoSysSve, assigned in the static constructor
      /// above.
      /// </summary>
      static public TChLiAnswer_InfoSysSve.lb bqi;
      
      /// <summary>
      /// Factory that returns a new TChLiAnswer_InfoSysSve typed as object. Code holding only the
      /// metadata object can call it to create the model.
      /// </summary>
      virtual public object __n44d8890f883820620ec58307()
      {
        return new TChLiAnswer_InfoSysSve();
      }
    }
  }
}
namespace MvCompanyDescriptionUnit
{
  // Unit MvCompanyDescriptionUnit
  [UnitName("MvCompanyDescriptionUnit")]
  public class TCustomerKnowledgeDescriptionModel 
    : TMvCompanyDescriptionModel
  {
    
    /// <summary>
    /// Metadata class for TCustomerKnowledgeDescriptionModel. Its shared instance is bql, and its
    /// parent link is read from bmz.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new class le
      : TMvCompanyDescriptionModel.ho
    {
      static le()
      {
        // Assigned before the outer type's static constructor is forced, for the same ordering
        // reason as in lb.
        le.bql = new TCustomerKnowledgeDescriptionModel.le();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
      }
      
      public le()
      {
        this.FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
        // The parent link is taken from the company-description model's metadata chain, matching
        // the outer class's base type.
        this.FClassParent = TMvCompanyDescriptionModel.ho.bmz;
      }
      
      static public TCustomerKnowledgeDescriptionModel.le bql;
      
      /// <summary>
      /// Replaces the inherited result with a constant, so every call on this metadata class
      /// returns the same form id.
      /// </summary>
      override public string HardCodedFormId()
      {
        return "customer-knowledge";
      }
      
      /// <summary>
      /// Builds a model from a form item. ItemMd is passed to the constructor unchanged, and the
      /// result is typed as object.
      /// </summary>
      override public object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
      {
        return new TCustomerKnowledgeDescriptionModel(ItemMd);
      }
      
      /// <summary>
      /// Builds a model from an XML element. FileVersion and the optional last argument, which
      /// defaults to 0 when omitted, go straight to the model's constructor.
      /// </summary>
      override public object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValueAttribute(0)] TMd.__n61fe8b8c67aa6043a72eb7fa a)
      {
        return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
      }
    }
  }
}
namespace MvRoutineDescriptionUnit
{
  // Unit MvRoutineDescriptionUnit
  [UnitName("MvRoutineDescriptionUnit")]
  public class TMvRoutineDescription_Model 
    : TMvRoutineDescriptionModel
  {
    
    /// <summary>
    /// Metadata class for TMvRoutineDescription_Model, with the same layout as the two above. Its
    /// shared instance is bqn, and its parent link comes from bqo.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new class lg
      : TMvRoutineDescriptionModel.lh
    {
      static lg()
      {
        // Filled first so the outer type's static constructor, forced on the next line, sees a
        // non-null bqn.
        lg.bqn = new TMvRoutineDescription_Model.lg();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
      }
      
      public lg()
      {
        this.FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
        // Links to the routine-description base model's shared metadata object, read once here.
        this.FClassParent = TMvRoutineDescriptionModel.lh.bqo;
      }
      
      static public TMvRoutineDescription_Model.lg bqn;
      
      /// <summary>
      /// Fixed form id. Its casing differs from the other id shown here, so code that compares ids
      /// by exact string must match this capitalisation.
      /// </summary>
      override public string HardCodedFormId()
      {
        return "Routine";
      }
      
      /// <summary>
      /// Creates the routine model from a form item, passing ItemMd through.
      /// </summary>
      override public object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
      {
        return new TMvRoutineDescription_Model(ItemMd);
      }
      
      /// <summary>
      /// Creates the routine model from an XML element and file version. When the optional argument
      /// is omitted it is 0.
      /// </summary>
      override public object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValueAttribute(0)] TMd.__n61fe8b8c67aa6043a72eb7fa a)
      {
        return new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
      }
    }
  }
}
