using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintCompanyDescriptionUnit
{
    /// <summary>
    /// The printout of the customer knowledge description form (no file holds it; the form list of the printouts names it): the form's caption as the headline; no
    /// file shows what more it prints.
    /// </summary>
    [Borland.Delphi.TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintCustomerKnowledgeDescription : TAuditMvPrintout
    {
        public TPrintCustomerKnowledgeDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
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
                FInstanceTypeHandle = typeof(TPrintCustomerKnowledgeDescription).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static Metaclass()
            {
                Instance = new Metaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintCustomerKnowledgeDescription).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintCustomerKnowledgeDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
