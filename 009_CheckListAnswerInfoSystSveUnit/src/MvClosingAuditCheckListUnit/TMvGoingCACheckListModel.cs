/*
 * Class object for TMvGoingCACheckListModel: its constructor records the model type it builds and
 * the parent class object, HardCodedFormId reports "going-on-concern", and two factory overrides
 * create models either from a navigation tree form item or from an XML model element.
 */
using AccountsManagerUnit;
using AuditPrint.Units;
using Borland.Delphi;
using Borland.Vcl;
using MvClosingAuditCheckListUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintClosingAuditCheckListUnit;
using ReportTypesUnit;
namespace MvClosingAuditCheckListUnit {
    [Borland.Delphi.TUnitNameAttribute("MvClosingAuditCheckListUnit")]
    public partial class TMvGoingCACheckListModel : TMvBaseClosingAuditCheckListModel {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class GoingCACheckListModelClass : MvClosingAuditCheckListUnit.TMvBaseClosingAuditCheckListModel.nb {
            public GoingCACheckListModelClass() {
                FInstanceTypeHandle = typeof(TMvGoingCACheckListModel).TypeHandle;
                FClassParent = MvClosingAuditCheckListUnit.TMvBaseClosingAuditCheckListModel.nb.bpe;
            }
            /// <summary>
            /// Runs once per type: it publishes a single class object in bsm, then forces the
            /// static constructor of TMvGoingCACheckListModel so that type's static state is ready
            /// before any model is built.
            /// </summary>
            static GoingCACheckListModelClass() {
                bsm = new TMvGoingCACheckListModel.GoingCACheckListModelClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvGoingCACheckListModel).TypeHandle);
            }
            public override string HardCodedFormId() => "going-on-concern";
            /// <summary>
            /// Builds a new model bound to the given form item.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) => new TMvGoingCACheckListModel(ItemMd);
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l = default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)) => new TMvGoingCACheckListModel(ModelElement, FileVersion, l);
        }
    }
}
