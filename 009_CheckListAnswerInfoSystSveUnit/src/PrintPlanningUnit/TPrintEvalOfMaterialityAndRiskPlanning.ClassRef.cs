using System;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintPlanningUnit
{
    public partial class TPrintEvalOfMaterialityAndRiskPlanning
    {
        /// <summary>
        /// The printout's class reference, as the form list reaches a printout class: it makes the printout of a form and
        /// prints a form into another printout, as the printout's own body does.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class pe : TAuditMvPrintout.gm
        {
            public static readonly pe bre = new pe();

            public pe()
            {
                FInstanceTypeHandle = typeof(TPrintEvalOfMaterialityAndRiskPlanning).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintEvalOfMaterialityAndRiskPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }

            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                PrintBodyContentToReport(TClassRef.Instance, BasicAddress, MvFormItemMd, Report);
            }
        }
    }
}
