/*
 * Pass-through constructors for the summary, risk analysis, events and observations (two kinds)
 * and preparation meeting planning printouts, plus PrintInherentRisk, which lists the company
 * description forms' inherent risks into a given printout. The routine consideration, risk
 * analysis and internal control evaluation models each get two constructors, one from a navigation
 * form item and one from an XML element with the file version, both handing everything to their
 * base. The routine consideration frame takes its owner the same way and, through its GUI methods,
 * only docks itself in the parent it is given.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using ReTypes;

namespace PrintPlanningUnit
{
    // The constructors of the planning printouts of PrintPlanningUnit.SummaryRiskEventsMeeting.cs (no other file holds them).
    public partial class TPrintSummaryPlanning
    {
        /// <summary>
        /// Keeps no state of its own; the four arguments reach the base constructor unchanged.
        /// </summary>
        public TPrintSummaryPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// The inherent risks the company description forms register, under line 9 of the planning summary's texts: each
        /// form's caption, then its risks' notations (a special risk marked "*"); nothing when there are none.
        /// </summary>
        public static void PrintInherentRisk(Meta Self, TStringList Texts, TAuditMvPrintout Report)
        {
            // Plain and special inherent risks are asked for as one combined flag set, so both
            // come back in a single per-form list, with the forms in the order
            // GetGroupSortedFormList gives.
            RiskFrameUnit.IFormRiskList Risks = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), "", true);
            // Returning here before anything prints keeps the heading out of the printout when no
            // form has a risk.
            if (Risks.FormRiskCount == 0)
                return;
            if (Texts.Count > 9)
            {
                Report.TextPrint(Texts.get_Strings(9), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                Report.NewRow(TRowSpacing.rsNormal);
            }
            for (int F = 0; F < Risks.FormRiskCount; F++)
            {
                // The form's caption prints even when none of its entries turn out to be
                // TInherentRiskObj, which leaves a caption with no lines under it.
                Report.TextPrint(Risks[F].Caption, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                Report.NewRow(TRowSpacing.rsNormal);
                for (int R = 0; R < Risks[F].RiskCount; R++)
                {
                    // Entries of any other type are skipped without output.
                    RiskFrameUnit.TInherentRiskObj Risk = Risks[F][R] as RiskFrameUnit.TInherentRiskObj;
                    if (Risk == null)
                        continue;
                    // Indented 5 from the left margin and wrapped at the right margin; a special
                    // risk with the note Cash prints as * Cash, a plain one as Cash.
                    Report.LongTextPrint((Risk.SpecialRisk ? "* " : "") + Risk.RiskNote, 5.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                    Report.NewRow(TRowSpacing.rsNormal);
                }
            }
        }
    }

    public partial class TPrintRiskAnalysisPlanning
    {
        public TPrintRiskAnalysisPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintEventsAndObservationsPlanning
    {
        public TPrintEventsAndObservationsPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintEventsAndObservationsPlanning2
    {
        public TPrintEventsAndObservationsPlanning2(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintPreparationMeeting
    {
        public TPrintPreparationMeeting(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}

namespace MvRoutineDescriptionUnit
{
    // The constructors of the consideration form of the routines (no other file holds them).
    public partial class TMvRoutineDescriptionConsiderModel
    {
        public TMvRoutineDescriptionConsiderModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Builds the model from a saved XML element; FileVersion and the optional Options go to
        /// the base unchanged, so any handling of the version is the base's.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvRoutineDescriptionConsiderModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }
}

namespace MvPlanningUnit
{
    // The constructors of the risk analysis and internal control evaluation forms (no other file holds them).
    public partial class TMvRiskAnalysisPlanningModel
    {
        public TMvRiskAnalysisPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvRiskAnalysisPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }

    public partial class TMvEvalOfInternalControlPlanningModel
    {
        public TMvEvalOfInternalControlPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvEvalOfInternalControlPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }
}

namespace MvRoutineDescriptionConsiderFrameUnit
{
    // The frame's constructor (no other file holds it; its view stands nowhere).
    public partial class TMvRoutineDescriptionConsiderFrame
    {
        public TMvRoutineDescriptionConsiderFrame(Component AOwner) : base(AOwner)
        {
        }

        // IAuditViewGui: the frame's body stands nowhere, so it only takes its place in the parent.
        public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
        {
            // With no body of its own, the frame only joins ParentGui and fills its client area;
            // AppStorageUnit and AuditFormMd are not used.
            Parent = ParentGui;
            Align = TAlign.alClient;
        }

        /// <summary>
        /// Nothing to release, since InitGui creates nothing.
        /// </summary>
        public void DoneGui()
        {
        }

        public string GetHelpId()
        {
            // Null here means the frame names no help topic of its own.
            return null;
        }
    }
}
