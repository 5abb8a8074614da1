using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    // The constructors of the routine form (no other file holds them); the form adds no fields of its own.
    public partial class TMvRoutineDescription_Model
    {
        public TMvRoutineDescription_Model(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvRoutineDescription_Model(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class jj
        {
            public static jj bst;
        }
    }
}
