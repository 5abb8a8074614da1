using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDescriptionListUnit
{
    // The constructors of the form (no other file holds them); the form adds no fields of its own to the description list's.
    public partial class TAI_SelfInterest
    {
        public TAI_SelfInterest(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TAI_SelfInterest(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class ru
        {
            public static ru btu;
        }
    }
}
