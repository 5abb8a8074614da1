/*
 * Defines jf, the class-reference object for TCustomerKnowledgeDescriptionModel, which extends the
 * one for TMvCompanyDescriptionModel. Each jf records the model's type handle and links to the
 * parent's shared instance bqr. It reports a fixed form id and creates models either from a
 * navigation-tree form item or from an XML element with a file version. One shared jf is kept in
 * brl, created the first time jf is used.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace MvCompanyDescriptionUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvCompanyDescriptionUnit")]
    public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
    {
        #region Implementation
        #region Metadata
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class jf : TMvCompanyDescriptionModel.ij
        {
			public jf()
			{
            
                FInstanceTypeHandle = typeof(MvCompanyDescriptionUnit.TCustomerKnowledgeDescriptionModel).TypeHandle;
                // Points FClassParent at bqr, the shared instance of the parent ij, chaining this
                // class-reference to its parent's.
                FClassParent = TMvCompanyDescriptionModel.ij.bqr;
			}

            public override string HardCodedFormId
            (
            )
            {
                // Overrides the base value with a constant, so every model of this type gets the
                // same form id.
                return "customer-knowledge";
            }

            public override object __n44d8890f883820620ec58307
            (
                MvNavigationTreeUnit.TMvFormItemMd ItemMd
            )
            {
                // Builds a new model bound to the given form item.
                return new TCustomerKnowledgeDescriptionModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f
            (
                Borland.Vcl.IXMLNode ModelElement,
                string FileVersion,
                [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))]MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa a
            )
            {
                // Builds a model from a stored XML element; FileVersion and a go straight to the
                // constructor, and a takes its type's default value when the caller leaves it out.
                return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
            }
            static jf()
            {
                brl = new jf();
                // Runs the model's static constructor so it is initialized before other code can
                // reach brl.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
            }
        }
        #endregion
        #endregion
    }
}
