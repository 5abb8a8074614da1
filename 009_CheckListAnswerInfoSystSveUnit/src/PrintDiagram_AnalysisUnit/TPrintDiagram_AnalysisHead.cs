using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintDiagram_AnalysisUnit
{
    /// <summary>
    /// The printout of the head of the diagram analysis forms (no file holds it; the form list of the printouts names it): the form's caption as the headline; no
    /// file shows what more it prints.
    /// </summary>
    [Borland.Delphi.TUnitName("PrintDiagram_AnalysisUnit")]
    public partial class TPrintDiagram_AnalysisHead : TAuditMvPrintout
    {
        public TPrintDiagram_AnalysisHead(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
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
                FInstanceTypeHandle = typeof(TPrintDiagram_AnalysisHead).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static Metaclass()
            {
                Instance = new Metaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintDiagram_AnalysisHead).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintDiagram_AnalysisHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
