/*
 * Nested class jg extends TMvCompanyDescriptionModel.ik to describe
 * TCustomerKnowledgeDescriptionModel. Each instance records that model's type handle and links to
 * the parent descriptor held in ik.bqs. The static constructor keeps one shared instance in brm
 * and runs the model's static constructor. The class also reports the fixed form id
 * "customer-knowledge" and offers two factories, one building the model from a navigation tree
 * item and one from an XML model element and file version.
 */
using System;
using System.Windows.Forms;

namespace MvCompanyDescriptionUnit
{
    public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class jg : TMvCompanyDescriptionModel.ik
        {
            public jg()
            {
                FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
                FClassParent = TMvCompanyDescriptionModel.ik.bqs;
            }


            static jg()
            {
                brm = new TCustomerKnowledgeDescriptionModel.jg();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
            }

            public override string HardCodedFormId() => "customer-knowledge";

            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) => new TCustomerKnowledgeDescriptionModel(ItemMd);

            /// <summary>
            /// The attribute gives parameter a a default of zero cast to
            /// TMd.__n61fe8b8c67aa6043a72eb7fa, so callers that honour it may leave it out.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)][System.Runtime.InteropServices.In] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa a) => new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
        }
    }
}
