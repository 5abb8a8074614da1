using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// The company description form on the business (no file holds it; the form list of the printouts names it): its fields are the ones its form's view and
    /// printout add.
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TBusinessDescriptionModel : TMvCompanyDescriptionModel
    {
        public TBusinessDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TBusinessDescriptionModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvCompanyDescriptionModel.ij
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TBusinessDescriptionModel).TypeHandle;
                FClassParent = TMvCompanyDescriptionModel.ij.brv;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TBusinessDescriptionModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TBusinessDescriptionModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
