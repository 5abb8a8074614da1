using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    // The constructors of the customer knowledge form (no other file holds them); the form adds no fields of its own.
    public partial class TCustomerKnowledgeDescriptionModel
    {
        public TCustomerKnowledgeDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TCustomerKnowledgeDescriptionModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class je
        {
            public static je bso;
        }
    }
}
