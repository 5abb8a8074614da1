/*
 * Nested class jf binds TMvRoutineDescription_Model to the hard-coded form id "Routine". It
 * constructs the model from either a TMvFormItemMd or an XML node with a file version, both
 * through matching constructors. The static constructor stores a new jf in bqv and then triggers
 * the model type's static initialization. The instance constructor sets the type handle and takes
 * its parent from TMvRoutineDescriptionModel.jg.bqw.
 */
namespace MvRoutineDescriptionUnit
{
    using System;
    using Borland.Delphi;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("MvRoutineDescriptionUnit")]
    public class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [ComVisible(false), CLSCompliant(false)]
        public class jf : TMvRoutineDescriptionModel.jg
        {
            static jf()
            {
                bqv = new jf();
                RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }
            public jf()
            {
                FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
                FClassParent = TMvRoutineDescriptionModel.jg.bqw;
            }
            public override string HardCodedFormId()
            {
                return "Routine";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvRoutineDescription_Model(ItemMd);
            }

            /// <summary>
            /// When a is omitted it defaults to ecPAssoc.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.ecPAssoc)] TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
            }
        }
    }
}
