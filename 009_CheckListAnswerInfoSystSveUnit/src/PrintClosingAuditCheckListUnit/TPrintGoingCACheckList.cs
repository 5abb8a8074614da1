/*
 * Class object for the abstract TPrintGoingCACheckList printout: its constructor links it to that
 * type and to pt.brt as parent, GetFileName names ClosingAuditGoingOnConcernCheckList.txt, and it
 * overrides the report factory.
 */
using AccountsManagerDLManagerUnit;
using AuditModelUnit;
using AuditPrint.Units;
using BaseAppStorageUnit;
using Borland.Delphi;
using DataModel;
using Key;
using Key2;
using KeyRatio;
using KeyRatioModul;
using MvClosingAuditCheckListUnit;
using MvKeyRatioAppSettingUnit;
using MvKeyRatioModelUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintClosingAuditCheckListUnit;
using ReportTypesUnit;
namespace PrintClosingAuditCheckListUnit {
    [Borland.Delphi.TUnitNameAttribute("PrintClosingAuditCheckListUnit")]
    public abstract class TPrintGoingCACheckList : TPrintBaseClosingAuditCheckList {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class PrintGoingCACheckListClass : PrintClosingAuditCheckListUnit.TPrintBaseClosingAuditCheckList.pt {
            public PrintGoingCACheckListClass() {
                FInstanceTypeHandle = typeof(TPrintGoingCACheckList).TypeHandle;
                FClassParent = PrintClosingAuditCheckListUnit.TPrintBaseClosingAuditCheckList.pt.brt;
            }
            /// <summary>
            /// Runs once: stores one class object in bsn and runs the static constructor of
            /// TPrintGoingCACheckList.
            /// </summary>
            static PrintGoingCACheckListClass() {
                bsn = new TPrintGoingCACheckList.PrintGoingCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintGoingCACheckList).TypeHandle);
            }
            public override string GetFileName() => "ClosingAuditGoingOnConcernCheckList.txt";
            /// <summary>
            /// Returns null instead of a printout; TPrintGoingCACheckList is abstract, so the
            /// language does not allow creating it here, and a caller of this factory receives no
            /// report object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => null;
        }
    }
}
