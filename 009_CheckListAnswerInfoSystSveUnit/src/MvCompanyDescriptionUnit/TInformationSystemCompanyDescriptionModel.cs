/*
 * Declares the information system form of the company description and its class reference. The
 * class reference fixes the form id "information-system" and builds the model from a form item or
 * from a stored XML element. The rows of the form's checklist are answered by the country-specific
 * answer class that IsDisabledRow, in the other part of this class, picks from the storage's
 * LocalLanguage.
 */
using Borland.Delphi;
using MvModelUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// The company description form on the company's information systems (its "checklist" grid is
    /// answered through the country's TChLiAnswer_InfoSys class).
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TInformationSystemCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        /// <summary>
        /// Takes a bare Id and hands it to the base class; neither factory method of the class
        /// reference below calls it.
        /// </summary>
        public TInformationSystemCompanyDescriptionModel(string Id) : base(Id)
        {
        }

        /// <summary>
        /// Constructor used by the class reference when the model is made from a navigation tree
        /// item.
        /// </summary>
        public TInformationSystemCompanyDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TInformationSystemCompanyDescriptionModel(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTInformationSystemCompanyDescriptionModel : TMvCompanyDescriptionModel.ij
        {
            /// <summary>
            /// The one instance of this class reference, created once when the type is first used.
            /// </summary>
            public static readonly MetaTInformationSystemCompanyDescriptionModel Instance = new MetaTInformationSystemCompanyDescriptionModel();

            public MetaTInformationSystemCompanyDescriptionModel()
            {
                FInstanceTypeHandle = typeof(TInformationSystemCompanyDescriptionModel).TypeHandle;
            }

            /// <summary>
            /// Builds the model from the navigation tree item through the item constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TInformationSystemCompanyDescriptionModel(ItemMd);
            }

            /// <summary>
            /// Builds the model from a stored XML element of the given file version, passing
            /// Options on as given.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TInformationSystemCompanyDescriptionModel(ModelElement, FileVersion, Options);
            }

            /// <summary>
            /// The form's id, the name of its model under the company description.
            /// </summary>
            public override string HardCodedFormId()
            {
                // Joined by GetCompanyDescriptionModel as YearsAddress + "/company-description/" +
                // id; for a YearsAddress of "/root/years[1]" this gives
                // "/root/years[1]/company-description/information-system".
                return "information-system";
            }
        }
    }
}
