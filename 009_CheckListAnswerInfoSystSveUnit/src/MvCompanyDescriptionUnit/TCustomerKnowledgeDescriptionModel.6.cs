/*
 * Nested class jb ties TCustomerKnowledgeDescriptionModel to the fixed form id
 * "customer-knowledge". It builds instances either from a TMvFormItemMd or from an XML model
 * element plus a file version, each through the matching constructor. Its constructor records the
 * model's type handle and takes TMvCompanyDescriptionModel.ig.bpy as parent. Its static
 * constructor stores a new jb in bqr before running the model type's static initialization.
 */
namespace MvCompanyDescriptionUnit
{
    using System;
    using Borland.Delphi;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("MvCompanyDescriptionUnit")]
    public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
    {
        [ComVisible(false), CLSCompliant(false)]
        public class jb : TMvCompanyDescriptionModel.ig
        {
            static jb()
            {
                bqr = new jb();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
            }
            public jb()
            {
                FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
                // The parent link is read from the static field bpy on the base class's ig, so
                // that field must be set before a jb is constructed.
                FClassParent = TMvCompanyDescriptionModel.ig.bpy;
            }
            public override string HardCodedFormId()
            {
                return "customer-knowledge";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TCustomerKnowledgeDescriptionModel(ItemMd);
            }

            /// <summary>
            /// When a is omitted it defaults to ecPAssoc, and all three arguments pass unchanged to
            /// the model constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.ecPAssoc)] TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
            }
        }
    }
}
