/*
 * Nested class je, derived from TMvCompanyDescriptionModel.ij, describes
 * TCustomerKnowledgeDescriptionModel: it records that type's handle with brv as its parent, keeps
 * one instance in bso, returns a fixed form id, and creates models either from a TMvFormItemMd or
 * from an XML element with a file version.
 */
namespace MvCompanyDescriptionUnit {
    using System ;
    using System.Runtime.InteropServices ;
    using System.Runtime.CompilerServices ;
    using System.Windows.Forms ;

    using MvNavigationTreeUnit;
    using MvModelUnit;
    using Borland.Delphi;
    using Borland.Vcl;
    // Unit 'MvCompanyDescriptionUnit'
    [TUnitName("MvCompanyDescriptionUnit")]
    public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class je : TMvCompanyDescriptionModel.ij {
            public  je () { FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle; FClassParent = TMvCompanyDescriptionModel.ij.brv; }
            /// <summary>
            /// bso is assigned first, so if TCustomerKnowledgeDescriptionModel's static constructor
            /// has not run yet, it runs only after bso is set.
            /// </summary>
            static  je () { bso = new TCustomerKnowledgeDescriptionModel.je(); RuntimeHelpers.RunClassConstructor (typeof(TCustomerKnowledgeDescriptionModel).TypeHandle); }

            public override string HardCodedFormId () { return "customer-knowledge" ; }
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) { return new TCustomerKnowledgeDescriptionModel (ItemMd); }
            /// <summary>
            /// When the caller omits the last argument it takes the enum's zero value; all three
            /// arguments go unchanged to the matching constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [DefaultParameterValue((TMd.__n61fe8b8c67aa6043a72eb7fa)0), In]TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TCustomerKnowledgeDescriptionModel (ModelElement, FileVersion, a);
            }
        }
    }
}
