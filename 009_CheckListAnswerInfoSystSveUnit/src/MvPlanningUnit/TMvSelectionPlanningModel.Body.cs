using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    // The constructors of the form (no other file holds them); the form adds no fields of its own to the planning form's.
    public partial class TMvSelectionPlanningModel
    {
        public TMvSelectionPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvSelectionPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class MetaTMvSelectionPlanningModel
        {
            public static new MetaTMvSelectionPlanningModel Instance;
        }
    }
}
