/*
 * Builds the plain company description model, which holds no state beyond
 * TMvCompanyDescriptionModel's. Its nested Metaclass keeps one shared instance, and its two
 * overrides create the model either from a navigation-tree form item or from a saved XML element,
 * each by calling the matching constructor below.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// A plain company description form (no file holds it; the form list of the printouts names it): its fields are the ones its form's view and
    /// printout add.
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TPlainCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        public TPlainCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Reads the model back from its XML element; FileVersion and the optional Options reach
        /// the base unchanged.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TPlainCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvCompanyDescriptionModel.ij
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                // With both fields set in the constructor, the reference reports
                // TPlainCompanyDescriptionModel as its instance type and
                // TMvCompanyDescriptionModel.ij.brv as its parent.
                FInstanceTypeHandle = typeof(TPlainCompanyDescriptionModel).TypeHandle;
                FClassParent = TMvCompanyDescriptionModel.ij.brv;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TPlainCompanyDescriptionModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TPlainCompanyDescriptionModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
