/*
 * Describes TCustomerKnowledgeDescriptionModel, a TMvCompanyDescriptionModel subclass, through a
 * nested metaclass. The metaclass records the model's type handle and a parent link taken from the
 * base model's metaclass type. It reports the fixed form id "customer-knowledge". It builds
 * instances either from a navigation-tree form item or from an XML model element plus a file
 * version. The static constructor creates one metaclass instance and then runs the model class's
 * own static constructor.
 */
using System;
using System.Windows.Forms;
using MvModelUnit;
using NaFactoryUnit;
using Borland.Vcl;
using Borland.Delphi;
using AptaQueryTagsUnit;
using MvIconDrawUnit;
using MvXmlMoveUnit;

namespace MvCompanyDescriptionUnit
{
    [TUnitNameAttribute("MvCompanyDescriptionUnit")]
    public class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
    {
        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public class TCustomerKnowledgeDescriptionModelMeta : TMvCompanyDescriptionModel.ih
        {
            public TCustomerKnowledgeDescriptionModelMeta()
                : base()
            {
                FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
                // Links this metaclass to the value held by the base model's metaclass type, so
                // the parent chain follows the model's inheritance.
                FClassParent = TMvCompanyDescriptionModel.ih.bsf;
            }
            static TCustomerKnowledgeDescriptionModelMeta()
            {
                bsz = new TCustomerKnowledgeDescriptionModel.TCustomerKnowledgeDescriptionModelMeta();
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
            /// When a caller omits the third argument, it arrives as zero of its enum type. All
            /// three values are passed unchanged to the matching model constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)]  MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa a )
            {
                return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
            }
        }
    }
}
