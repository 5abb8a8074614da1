/*
 * Class object for TMvServiceCACheckListModel: its constructor ties it to that model type and to
 * nb.bpe as parent, HardCodedFormId answers "service-organization", and its factory overrides
 * build a model either from a navigation form item or from an XML element with its file version.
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
    public partial class TMvServiceCACheckListModel : TMvBaseClosingAuditCheckListModel {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ServiceCACheckListModelClass : MvClosingAuditCheckListUnit.TMvBaseClosingAuditCheckListModel.nb {
            public ServiceCACheckListModelClass() {
                FInstanceTypeHandle = typeof(TMvServiceCACheckListModel).TypeHandle;
                FClassParent = MvClosingAuditCheckListUnit.TMvBaseClosingAuditCheckListModel.nb.bpe;
            }
            /// <summary>
            /// Static setup happens once: one class object is stored in bsk, and
            /// RunClassConstructor makes sure the static constructor of TMvServiceCACheckListModel
            /// has completed before this class object creates models.
            /// </summary>
            static ServiceCACheckListModelClass() {
                bsk = new TMvServiceCACheckListModel.ServiceCACheckListModelClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvServiceCACheckListModel).TypeHandle);
            }
            public override string HardCodedFormId() => "service-organization";
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) => new TMvServiceCACheckListModel(ItemMd);
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l = default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)) => new TMvServiceCACheckListModel(ModelElement, FileVersion, l);
        }
    }
}
