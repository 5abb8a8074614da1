/*
 * Nested jf extends jg for TMvRoutineDescription_Model, which derives from
 * TMvRoutineDescriptionModel. jf records the model's type handle and a parent link taken from
 * jg.btb, and reports the form id "Routine". It creates models from a TMvFormItemMd or from XML
 * plus a file version.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    [global::Borland.Delphi.TUnitName("MvRoutineDescriptionUnit")]
    public class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [global::System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class jf : TMvRoutineDescriptionModel.jg
        {
            public jf() {
                FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
                FClassParent = TMvRoutineDescriptionModel.jg.btb;
            }

            static jf()
            {
                bta = new TMvRoutineDescription_Model.jf();
                // Runs after the jf instance is stored in bta, so the model's static setup follows
                // the first use of jf.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }

            public override string HardCodedFormId() => "Routine";
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TMvRoutineDescription_Model(ItemMd);
            /// <summary>
            /// The third argument defaults to enum value 0 when omitted, and it is passed on with
            /// the XML element and file version.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue((TMd.__n61fe8b8c67aa6043a72eb7fa)0)] TMd.__n61fe8b8c67aa6043a72eb7fa a) => new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
        }
    }
}
