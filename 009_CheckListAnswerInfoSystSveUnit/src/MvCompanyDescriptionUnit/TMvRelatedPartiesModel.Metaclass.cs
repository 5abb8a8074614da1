using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    public partial class TMvRelatedPartiesModel
    {
        /// <summary>
        /// The form's class reference: the form list names the class, and the form's model is made through it
        /// (from the form item, or read back from the file through the XML factory).
        /// </summary>
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvCompanyDescriptionModel.ij
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvRelatedPartiesModel).TypeHandle;
                FClassParent = TMvCompanyDescriptionModel.ij.brv;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvRelatedPartiesModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvRelatedPartiesModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
