using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    // The constructors of the form (no other file holds them); the form adds no fields of its own to the planning form's.
    public partial class TMvInstructionsPlanningModel
    {
        public TMvInstructionsPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvInstructionsPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class MetaTMvInstructionsPlanningModel
        {
            public static new MetaTMvInstructionsPlanningModel Instance;
        }
    }
}
