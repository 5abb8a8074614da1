using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintStartPlanningHeadUnit
{
    /// <summary>
    /// The printout of the head of the start of the planning (no file holds it; the form list of the printouts names it): the form's caption as the headline; no
    /// file shows what more it prints.
    /// </summary>
    [Borland.Delphi.TUnitName("PrintStartPlanningHeadUnit")]
    public partial class TPrintStartPlanningHead : TAuditMvPrintout
    {
        public TPrintStartPlanningHead(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TAuditMvPrintout.gm
        {
            public static Metaclass Instance;

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TPrintStartPlanningHead).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static Metaclass()
            {
                Instance = new Metaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintStartPlanningHead).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintStartPlanningHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
