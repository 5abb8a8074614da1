/*
 * Provides the metaclass for TMvRoutineDescription_Model, which ties the model to the hard-coded
 * form id "Routine" and builds models either from a form item or from an XML element with a file
 * version and load option. A single shared instance chains to the parent model metaclass.
 */
using Borland.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    [TUnitName("MvRoutineDescriptionUnit")]
    public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new partial class MetaClass : TMvRoutineDescriptionModel.MetaClass
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
                FClassParent = TMvRoutineDescriptionModel.MetaClass.Instance;
            }

            public override string HardCodedFormId() => "Routine";

            public override object __Create(TMvFormItemMd ItemMd) => new TMvRoutineDescription_Model(ItemMd);

            /// <summary>
            /// When the load option is omitted it is the type's default value, and it is passed
            /// unchanged to the model constructor.
            /// </summary>
            public override object __Create(IXMLNode ModelElement, string FileVersion, [In] TMd.TLoadOption l = default(TMd.TLoadOption)) => new TMvRoutineDescription_Model(ModelElement, FileVersion, l);

            static MetaClass()
            {
                Instance = new TMvRoutineDescription_Model.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }
        }
    }
}
