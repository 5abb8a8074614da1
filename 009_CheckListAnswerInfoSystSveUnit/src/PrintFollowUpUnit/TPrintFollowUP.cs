using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintFollowUpUnit
{
    /// <summary>
    /// The printout of the follow-up checklist form (no file holds it; the form list of the printouts names it): the form's caption as the headline; no
    /// file shows what more it prints.
    /// </summary>
    [Borland.Delphi.TUnitName("PrintFollowUpUnit")]
    public partial class TPrintFollowUP : TAuditMvPrintout
    {
        public TPrintFollowUP(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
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
                FInstanceTypeHandle = typeof(TPrintFollowUP).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static Metaclass()
            {
                Instance = new Metaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintFollowUP).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintFollowUP(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
