/*
 * Nested jd extends ih for TCustomerKnowledgeDescriptionModel, which derives from
 * TMvCompanyDescriptionModel. jd records this type's handle and a parent link, and reports the
 * fixed form id "customer-knowledge". It builds the model either from a TMvFormItemMd or from an
 * XML element with its file version.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    [global::Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
    {
        [global::System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class jd : TMvCompanyDescriptionModel.ih
        {
            public jd() {
                FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
                // The parent link is read from ih.bse each time a jd is built, including the
                // instance the static constructor makes.
                FClassParent = TMvCompanyDescriptionModel.ih.bse;
            }

            static jd()
            {
                bsy = new TCustomerKnowledgeDescriptionModel.jd();
                // Runs TCustomerKnowledgeDescriptionModel's static constructor right after the jd
                // instance is stored in bsy.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
            }

            public override string HardCodedFormId() => "customer-knowledge";
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TCustomerKnowledgeDescriptionModel(ItemMd);
            /// <summary>
            /// If the third argument is omitted it defaults to enum value 0, and all three
            /// arguments go directly to the matching constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue((TMd.__n61fe8b8c67aa6043a72eb7fa)0)] TMd.__n61fe8b8c67aa6043a72eb7fa a) => new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
        }
    }
}
