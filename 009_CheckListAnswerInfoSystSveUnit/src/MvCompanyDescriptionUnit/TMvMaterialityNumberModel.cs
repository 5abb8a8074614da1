/*
 * Declares the materiality form of the company description and its class reference. The class
 * reference gives the form the fixed id "materiality-number" and builds the model from a
 * navigation tree item or from a stored XML element.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// The company description of the materiality (the materiality numbers and the errors accepted).
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TMvMaterialityNumberModel : TMvCompanyDescriptionModel
    {
        public TMvMaterialityNumberModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvMaterialityNumberModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvCompanyDescriptionModel.ij
        {
            /// <summary>
            /// The single shared class reference; `new` hides the inherited Instance so this nested
            /// type yields its own.
            /// </summary>
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvMaterialityNumberModel).TypeHandle;
                // Sets brv, the static ij of TMvCompanyDescriptionModel, as FClassParent.
                FClassParent = TMvCompanyDescriptionModel.ij.brv;
            }

            public override string HardCodedFormId()
            {
                // With the group "company-description", a YearsAddress of "/root/years[1]" gives
                // the model address "/root/years[1]/company-description/materiality-number";
                // renaming it moves where the model is looked up.
                return "materiality-number";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                // Builds the form from its navigation tree item.
                return new TMvMaterialityNumberModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                // Builds the form from a stored XML element, passing the file version and Options
                // on as given.
                return new TMvMaterialityNumberModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
