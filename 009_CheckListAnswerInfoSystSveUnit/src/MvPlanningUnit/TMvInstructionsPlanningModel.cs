/*
 * Describes the instructions planning model at class level through a singleton metaclass. The
 * metaclass records which instance type it describes and takes the planning-model metaclass as its
 * parent. It reports the fixed form id and has two factory overrides. One builds a new model from
 * a form item; the other builds one from an XML model element, a file version and options. The
 * static constructor creates the singleton and then forces the model class's own static
 * initialisation.
 */
namespace MvPlanningUnit
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>Class implementing Delphi unit MvPlanningUnit.</summary>
    [TUnitName("MvPlanningUnit")]
    public partial class TMvInstructionsPlanningModel : TMvPlanningModel
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaTMvInstructionsPlanningModel : TMvPlanningModel.MetaTMvPlanningModel
        {
            public MetaTMvInstructionsPlanningModel()
            {
                this.FInstanceTypeHandle = typeof(TMvInstructionsPlanningModel).TypeHandle;
                // The parent link is the existing singleton of the planning-model metaclass, not a
                // new object.
                this.FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
            }

            static MetaTMvInstructionsPlanningModel()
            {
                // Instance is assigned before the model class's static constructor is forced to
                // run, so that constructor already finds the singleton in place.
                Instance = new TMvInstructionsPlanningModel.MetaTMvInstructionsPlanningModel();
                RuntimeHelpers.RunClassConstructor(typeof(TMvInstructionsPlanningModel).TypeHandle);
            }

            public override string HardCodedFormId()
            {
                return "Instructions";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvInstructionsPlanningModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa Options = default(TMd.__n61fe8b8c67aa6043a72eb7fa))
            {
                return new TMvInstructionsPlanningModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
