/*
 * Nested class ji extends TMvRoutineDescriptionModel.jj to describe TMvRoutineDescription_Model.
 * Each instance stores that model's type handle and takes jj.brp as its parent descriptor. The
 * class reports the fixed form id "Routine" and supplies factories that create the model either
 * from a navigation tree item or from an XML element plus file version.
 */
using System;

namespace MvRoutineDescriptionUnit
{
    public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ji : TMvRoutineDescriptionModel.jj
        {
            public ji()
            {
                FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
                FClassParent = TMvRoutineDescriptionModel.jj.brp;
            }


            static ji()
            {
                // Keeps one shared instance in bro, then runs TMvRoutineDescription_Model's static
                // constructor so the model type is initialized along with its descriptor.
                bro = new TMvRoutineDescription_Model.ji();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }

            public override string HardCodedFormId() => "Routine";

            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) => new TMvRoutineDescription_Model(ItemMd);

            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)][System.Runtime.InteropServices.In] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa a) => new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
        }
    }
}
