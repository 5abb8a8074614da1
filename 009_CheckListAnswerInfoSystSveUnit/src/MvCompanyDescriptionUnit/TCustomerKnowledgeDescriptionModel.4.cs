/*
 * Provides the metaclass for TCustomerKnowledgeDescriptionModel, which stores the model's type
 * handle and its parent metaclass, reports the fixed form id "customer-knowledge", and creates
 * models either from a form item description or from an XML element with a file version. A single
 * shared metaclass is built on first use, after which the model class's static initialization is
 * forced.
 */
namespace MvCompanyDescriptionUnit;

using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using MvNavigationTreeUnit;
using MvModelUnit;

[TUnitName("MvCompanyDescriptionUnit")]
public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaClass : TMvCompanyDescriptionModel.ih
    {
        protected internal static MetaClass Instance;
        
        
        static MetaClass()
        {
            Instance = new TCustomerKnowledgeDescriptionModel.MetaClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
        }
        
        public MetaClass()
        {
            this.FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
            this.FClassParent = TMvCompanyDescriptionModel.ih.bqn;
        }
        
        public override System.String HardCodedFormId()
        {
            return "customer-knowledge";
        }
        
        public override System.Object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
        {
            return new TCustomerKnowledgeDescriptionModel(ItemMd);
        }
        
        /// <summary>
        /// The third argument is passed on to the constructor as given, and callers that omit it
        /// get the default value of its type.
        /// </summary>
        public override System.Object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))] TMd.__n61fe8b8c67aa6043a72eb7fa a)
        {
            return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
        }
    }
}
