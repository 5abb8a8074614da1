using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    /// <summary>
    /// The planning form evaluating materiality and risk (no file holds it; the form list of the printouts names it): its fields are the ones its form's view and
    /// printout add.
    /// </summary>
    [Borland.Delphi.TUnitName("MvPlanningUnit")]
    public partial class TMvEvalOfMaterialityAndRiskPlanningModel : TMvPlanningModel
    {
        public TMvEvalOfMaterialityAndRiskPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvEvalOfMaterialityAndRiskPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class rz : TMvPlanningModel.MetaTMvPlanningModel
        {
            public static readonly rz cbf = new rz();

            public rz()
            {
                FInstanceTypeHandle = typeof(TMvEvalOfMaterialityAndRiskPlanningModel).TypeHandle;
                FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
            }

            /// <summary>The form's id in model addresses under the planning node (read from the class name).</summary>
            public override string HardCodedFormId()
            {
                return "EvalOfMaterialityAndRisk";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvEvalOfMaterialityAndRiskPlanningModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvEvalOfMaterialityAndRiskPlanningModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
