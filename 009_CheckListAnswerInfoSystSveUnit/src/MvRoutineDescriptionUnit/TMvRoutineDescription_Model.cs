/*
 * Nested class jj, derived from TMvRoutineDescriptionModel.jn, describes
 * TMvRoutineDescription_Model: it records that type's handle with blr as its parent, keeps one
 * instance in bst, returns the fixed form id "Routine", and creates models from a TMvFormItemMd or
 * from an XML element with a file version.
 */
namespace MvRoutineDescriptionUnit
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using MvNavigationTreeUnit;
    using MvModelUnit;
    using Borland.Delphi;
    using Borland.Vcl;
    // Unit 'MvRoutineDescriptionUnit'
    [TUnitName("MvRoutineDescriptionUnit")]
    public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class jj : TMvRoutineDescriptionModel.jn
        {
            public  jj () { FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle; FClassParent = TMvRoutineDescriptionModel.jn.blr; }
            /// <summary>
            /// bst is set before RunClassConstructor, which runs the model's static constructor
            /// only if it has not run yet.
            /// </summary>
            static  jj () { bst = new TMvRoutineDescription_Model.jj(); RuntimeHelpers.RunClassConstructor (typeof(TMvRoutineDescription_Model).TypeHandle); }

            public override string HardCodedFormId () { return "Routine" ; }
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) { return new TMvRoutineDescription_Model (ItemMd); }
            /// <summary>
            /// An omitted last argument becomes the enum's zero value; the element, version and
            /// that value are handed to the matching constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [DefaultParameterValue((TMd.__n61fe8b8c67aa6043a72eb7fa)0), In]TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TMvRoutineDescription_Model (ModelElement, FileVersion, a);
            }
        }
    }
}
