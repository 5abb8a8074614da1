/*
 * Binds the preparation meeting form to the planning stage. Its constructors add nothing to those
 * of TMvPlanningModel. The nested Metaclass builds the model either from a form item or from a
 * saved XML element with its file version and options. That reference fixes the form id to
 * "preparation-meeting" and, because it derives from the planning reference, keeps the group
 * string "/planning".
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    /// <summary>
    /// The preparation meeting of the planning, with its checklist of significant matters ("significant-checklist").
    /// </summary>
    [Borland.Delphi.TUnitName("MvPlanningUnit")]
    public partial class TMvPreparationMeetingModel : TMvPlanningModel
    {
        public TMvPreparationMeetingModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvPreparationMeetingModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvPlanningModel.MetaTMvPlanningModel
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvPreparationMeetingModel).TypeHandle;
                // The parent link is the planning reference. Reading its Instance first runs that
                // class's static constructor if it has not run yet, so the link is set.
                FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
            }

            public override string HardCodedFormId()
            {
                return "preparation-meeting";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvPreparationMeetingModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                // Options may be left out and is passed on as received.
                return new TMvPreparationMeetingModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
