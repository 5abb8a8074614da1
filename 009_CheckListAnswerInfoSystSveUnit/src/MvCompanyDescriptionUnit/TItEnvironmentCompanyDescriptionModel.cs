/*
 * Declares the IT environment form of the company description and its class reference. The class
 * reference fixes the form id "it-environment" and builds the model from a form item or a stored
 * XML element. The id is also what GetControl_EndlessText uses to find this form's controls grid.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// The company description of the IT environment, with its evaluation and observation checklists ("evaluation-checklist", "observation-checklist").
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TItEnvironmentCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        public TItEnvironmentCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TItEnvironmentCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvCompanyDescriptionModel.ij
        {
            /// <summary>
            /// The single shared class reference; `new` hides the inherited Instance for lookups
            /// through this nested type.
            /// </summary>
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TItEnvironmentCompanyDescriptionModel).TypeHandle;
                // Sets brv, the static ij of TMvCompanyDescriptionModel, as FClassParent.
                FClassParent = TMvCompanyDescriptionModel.ij.brv;
            }

            public override string HardCodedFormId()
            {
                // GetControl_EndlessText reads this through Self.HardCodedFormId(), so its address
                // ends in "/company-description/it-environment/controls-model-endless"; changing
                // the id moves that address too.
                return "it-environment";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                // Builds the form from its navigation tree item.
                return new TItEnvironmentCompanyDescriptionModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                // Builds the form from a stored XML element of the given file version.
                return new TItEnvironmentCompanyDescriptionModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
