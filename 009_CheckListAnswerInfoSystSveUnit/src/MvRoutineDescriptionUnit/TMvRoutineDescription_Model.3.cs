/*
 * Defines jh, the class-reference object for TMvRoutineDescription_Model, which extends ji, the
 * class-reference for TMvRoutineDescriptionModel. Each jh records the model's type handle, links
 * to the parent's shared instance bro and reports a fixed form id. It creates models either from a
 * navigation-tree form item or from an XML element with a file version. One shared jh is kept in
 * brn, created the first time jh is used.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace MvRoutineDescriptionUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvRoutineDescriptionUnit")]
    public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        #region Implementation
        #region Metadata
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class jh : TMvRoutineDescriptionModel.ji
        {
			public jh()
			{
            
                FInstanceTypeHandle = typeof(MvRoutineDescriptionUnit.TMvRoutineDescription_Model).TypeHandle;
                // Points FClassParent at bro, the shared instance of the parent ji, chaining this
                // class-reference to its parent's.
                FClassParent = TMvRoutineDescriptionModel.ji.bro;
			}

            public override string HardCodedFormId
            (
            )
            {
                // Overrides the base value with a constant, so every model of this type gets the
                // same form id.
                return "Routine";
            }

            public override object __n44d8890f883820620ec58307
            (
                MvNavigationTreeUnit.TMvFormItemMd ItemMd
            )
            {
                // Builds a new model bound to the given form item.
                return new TMvRoutineDescription_Model(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f
            (
                Borland.Vcl.IXMLNode ModelElement,
                string FileVersion,
                [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))]MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa a
            )
            {
                // Builds a model from a stored XML element; FileVersion and a go straight to the
                // constructor, and a takes its type's default value when omitted.
                return new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
            }
            static jh()
            {
                brn = new jh();
                // Runs the model's static constructor so it is initialized before other code can
                // reach brn.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }
        }
        #endregion
        #endregion
    }
}
