using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    // The constructors of the form (no other file holds them); the form adds no fields of its own to the planning form's.
    public partial class TMvEvalEmphasisAndMethodPlanningModel
    {
        public TMvEvalEmphasisAndMethodPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvEvalEmphasisAndMethodPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class pf
        {
            public static pf brf;
        }
    }
}
