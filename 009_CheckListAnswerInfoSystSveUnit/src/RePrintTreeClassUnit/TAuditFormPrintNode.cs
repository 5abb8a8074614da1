using CyveviaSystemTypes;
using MvNavigationTreeUnit;

namespace RePrintTreeClassUnit
{
    /// <summary>
    /// The print node of an audit form: prints the form's printout (the registered IReports finds it from the form's
    /// model), or, when the tree is printed without page breaks, adds the form to the one report (TNoPageBreakReport.Instance).
    /// </summary>
    [Borland.Delphi.TUnitName("RePrintTreeClassUnit")]
    public class TAuditFormPrintNode : TRePrintNode
    {
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal TMvFormItemMd FMvFormItemMd;

        public TAuditFormPrintNode(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd)
            : base(MvFormItemMd.Caption, false)
        {
            FAppStorageUnit = AppStorageUnit;
            FMvFormItemMd = MvFormItemMd;
            PrintNodeId = MvFormItemMd.Id;
        }

        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit
        {
            get { return FAppStorageUnit; }
        }

        public TMvFormItemMd MvFormItemMd
        {
            get { return FMvFormItemMd; }
        }

        static AuditPrint_FormToReport.IReports Reports()
        {
            return (AuditPrint_FormToReport.IReports)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AuditPrint_FormToReport.IReports));
        }

        /// <summary>A preview shows the printout once; a print makes NumberOfPrintOuts copies; nothing when it makes none.</summary>
        public override void Print(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool aPreview)
        {
            base.Print(ReportGeneratorManager, aPreview);
            if (NumberOfPrintOuts <= 0)
                return;
            switch (Units.RePrintTreeClassUnit.PrintTreeStatus)
            {
                case TPrintTreePrintingStatus.NormalPrintout:
                    Reports().Print(FMvFormItemMd, aPreview ? TReportBehaviour.rbDefault : TReportBehaviour.rbPrint, NumberOfPrintOuts);
                    break;
                case TPrintTreePrintingStatus.PlanningPrintout:
                    if (NoPageBreakReportUnit.TNoPageBreakReport.Instance != null)
                        Reports().PrintNoPageBreakReportPart(FMvFormItemMd, NoPageBreakReportUnit.TNoPageBreakReport.Instance);
                    break;
            }
        }

        public override bool HasPrintoutsInStatus(TPrintTreePrintingStatus Status)
        {
            return Status == TPrintTreePrintingStatus.NormalPrintout || Status == TPrintTreePrintingStatus.PlanningPrintout;
        }
    }
}
