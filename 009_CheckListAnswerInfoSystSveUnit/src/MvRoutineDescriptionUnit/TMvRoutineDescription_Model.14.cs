/*
 * Gives TMvRoutineDescription_Model, which derives from TMvRoutineDescriptionModel, a nested
 * metaclass. The metaclass stores the model's type handle and a parent link taken from the base
 * model's metaclass type. It returns the fixed form id "Routine". It creates models either from a
 * navigation-tree form item or from an XML element plus a file version. Its static constructor
 * makes one metaclass instance and then runs the model class's static constructor, so both are
 * initialized together.
 */
using System;
using MvModelUnit;
using NaFactoryUnit;
using InifileParserUnit;
using Borland.Vcl;
using Borland.Delphi;
using AptaQueryTagsUnit;
using MvXmlMoveUnit;
using GenericFunctionsUnit;

namespace MvRoutineDescriptionUnit
{
    [TUnitNameAttribute("MvRoutineDescriptionUnit")]
    public class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
    {
        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public class TMvRoutineDescription_ModelMeta : TMvRoutineDescriptionModel.jg
        {
            public TMvRoutineDescription_ModelMeta()
                : base()
            {
                FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
                FClassParent = TMvRoutineDescriptionModel.jg.btc;
            }
            static TMvRoutineDescription_ModelMeta()
            {
                btb = new TMvRoutineDescription_Model.TMvRoutineDescription_ModelMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
            }
            /// <summary>
            /// The id is a constant, so every call returns the same value whatever the model's
            /// contents.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "Routine";
            }
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TMvRoutineDescription_Model(ItemMd);
            }
            /// <summary>
            /// An omitted last argument arrives as zero of its enum type. The XML element, version
            /// string and that value all go straight to the matching constructor.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa a)
            {
                return new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
            }
        }
    }
}
