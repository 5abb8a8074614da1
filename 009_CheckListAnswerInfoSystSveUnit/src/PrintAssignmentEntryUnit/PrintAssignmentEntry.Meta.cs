/*
 * Ties the assignment entry printout to its class reference zy. The static constructor of zy
 * stores a new zy in cje and then runs the printout's static constructor. The overrides of zy
 * print the body and create printouts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintAssignmentEntryUnit
{
    // The class reference of the assignment entry printout (no other file holds them; the
    // printout's body is its PrintBodyContent, in PrintAssignmentEntry.cs).
    public partial class TPrintAssignmentEntry
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class zy : AuditPrint.TAuditMvPrintout.gm
        {
            public static zy cje;

            public zy()
            {
                FInstanceTypeHandle = typeof(TPrintAssignmentEntry).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }

            static zy()
            {
                cje = new zy();
                // Runs TPrintAssignmentEntry's static constructor now, after cje is set, rather
                // than on the printout's first use.
                RuntimeHelpers.RunClassConstructor(typeof(TPrintAssignmentEntry).TypeHandle);
            }

            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                // Passes itself as the class reference, together with the address, the form item
                // and the report, to PrintBodyContentToReport.
                PrintBodyContentToReport(this, BasicAddress, MvFormItemMd, Report);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Lets code that holds only zy create a printout from the four values.
                return new TPrintAssignmentEntry(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
