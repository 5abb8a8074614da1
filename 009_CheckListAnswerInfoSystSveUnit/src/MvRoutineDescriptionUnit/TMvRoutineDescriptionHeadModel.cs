/*
 * Class object for TMvRoutineDescriptionHeadModel, which derives from TMvRoutineDescriptionModel:
 * its constructor links it to the model type and to jn.blr as parent, HardCodedFormId answers
 * "head", and the factory overrides build a model from a form item or from an XML element plus its
 * file version.
 */
using AccountsManagerUnit;
using AuditPrint.Units;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvRoutineDescriptionUnit;
using PrintRoutineDescriptionUnit;
using ReportTypesUnit;
namespace MvRoutineDescriptionUnit {
    [Borland.Delphi.TUnitNameAttribute("MvRoutineDescriptionUnit")]
    public partial class TMvRoutineDescriptionHeadModel : TMvRoutineDescriptionModel {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class RoutineDescriptionHeadModelClass : MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.jn {
            public RoutineDescriptionHeadModelClass() {
                FInstanceTypeHandle = typeof(TMvRoutineDescriptionHeadModel).TypeHandle;
                FClassParent = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.jn.blr;
            }
            /// <summary>
            /// One-time static setup: places one class object in bso and then forces the static
            /// constructor of TMvRoutineDescriptionHeadModel to run.
            /// </summary>
            static RoutineDescriptionHeadModelClass() {
                bso = new TMvRoutineDescriptionHeadModel.RoutineDescriptionHeadModelClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionHeadModel).TypeHandle);
            }
            public override string HardCodedFormId() => "head";
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) => new TMvRoutineDescriptionHeadModel(ItemMd);
            /// <summary>
            /// When l is omitted it takes the default value of its type; it is passed on to the
            /// model constructor together with the XML element and file version.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l = default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)) => new TMvRoutineDescriptionHeadModel(ModelElement, FileVersion, l);
        }
    }
}
