using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDescriptionListUnit
{
    // The constructors of the form (no other file holds them); the form adds no fields of its own to the description list's.
    public partial class TAI_Other
    {
        public TAI_Other(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TAI_Other(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class rw
        {
            public static rw btw;
        }
    }
}
