/*
 * Class object for the abstract TPrintServiceCACheckList printout: its constructor ties it to that
 * type and to pt.brt as parent, GetFileName yields ClosingAuditServiceOrganisationCheckList.txt,
 * and the report factory is overridden.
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
    public abstract class TPrintServiceCACheckList : TPrintBaseClosingAuditCheckList {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class PrintServiceCACheckListClass : PrintClosingAuditCheckListUnit.TPrintBaseClosingAuditCheckList.pt {
            public PrintServiceCACheckListClass() {
                FInstanceTypeHandle = typeof(TPrintServiceCACheckList).TypeHandle;
                FClassParent = PrintClosingAuditCheckListUnit.TPrintBaseClosingAuditCheckList.pt.brt;
            }
            /// <summary>
            /// Static initialisation happens a single time: bsl receives one class object, then the
            /// static constructor of TPrintServiceCACheckList is forced to run.
            /// </summary>
            static PrintServiceCACheckListClass() {
                bsl = new TPrintServiceCACheckList.PrintServiceCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintServiceCACheckList).TypeHandle);
            }
            public override string GetFileName() => "ClosingAuditServiceOrganisationCheckList.txt";
            /// <summary>
            /// Yields null for any arguments, because an abstract class such as
            /// TPrintServiceCACheckList cannot be instantiated; a caller of this factory receives
            /// no report object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => null;
        }
    }
}
