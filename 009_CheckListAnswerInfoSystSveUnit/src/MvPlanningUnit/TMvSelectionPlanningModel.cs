/*
 * Describes the selection planning model at class level through a singleton metaclass. The
 * metaclass stores the instance type handle and links to the planning-model metaclass singleton as
 * its parent. It returns the fixed form id and offers two factory overrides. One builds a new
 * model from a form item; the other builds one from an XML model element, a file version and
 * options. Its static constructor builds the singleton first and then runs the model class's
 * static initialisation.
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
    public partial class TMvSelectionPlanningModel : TMvPlanningModel
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaTMvSelectionPlanningModel : TMvPlanningModel.MetaTMvPlanningModel
        {
            public MetaTMvSelectionPlanningModel()
            {
                this.FInstanceTypeHandle = typeof(TMvSelectionPlanningModel).TypeHandle;
                // The parent is the shared planning-model metaclass instance, the same parent the
                // instructions model uses.
                this.FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
            }

            static MetaTMvSelectionPlanningModel()
            {
                // Instance exists before the model class's static constructor is forced to run, so
                // that code can already reach it.
                Instance = new TMvSelectionPlanningModel.MetaTMvSelectionPlanningModel();
                RuntimeHelpers.RunClassConstructor(typeof(TMvSelectionPlanningModel).TypeHandle);
            }

            public override string HardCodedFormId()
            {
                return "Selection";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvSelectionPlanningModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa Options = default(TMd.__n61fe8b8c67aa6043a72eb7fa))
            {
                return new TMvSelectionPlanningModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
