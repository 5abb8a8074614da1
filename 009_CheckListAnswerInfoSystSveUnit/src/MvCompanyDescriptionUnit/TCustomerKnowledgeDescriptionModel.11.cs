/*
 * Attaches a nested class lb to TCustomerKnowledgeDescriptionModel, derived from the base model's
 * kk class. Each lb instance stores this model's type handle and sets FClassParent to
 * TMvCompanyDescriptionModel.kk.bwx. It reports the fixed form id "customer-knowledge" and builds
 * models from either a navigation-tree form item or an XML model element with a file version.
 */
namespace MvCompanyDescriptionUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using MvModelUnit;
    
    [TUnitName("MvCompanyDescriptionUnit")]
    public class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class lb : TMvCompanyDescriptionModel.kk
        {
            public lb()
            {
                FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
                FClassParent = TMvCompanyDescriptionModel.kk.bwx;
            }
            
            static lb()
            {
                bxo = new lb();
                // Runs the model's static constructor, if it has not run already, once bxo has
                // been set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
            }
            
            public override string HardCodedFormId()
            {
                return "customer-knowledge";
            }
            
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TCustomerKnowledgeDescriptionModel(ItemMd);
            }
            
            /// <summary>
            /// Passes the element, the version and the third argument unchanged to the matching
            /// constructor. When a is omitted, it takes the default value of its type.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))] TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
            }
        }
    }
}
