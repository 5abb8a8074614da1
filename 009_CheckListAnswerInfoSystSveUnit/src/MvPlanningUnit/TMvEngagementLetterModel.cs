using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    /// <summary>
    /// The planning form of the engagement letter (no file holds it; the form list of the printouts names it): its fields are the ones its form's view and
    /// printout add.
    /// </summary>
    [Borland.Delphi.TUnitName("MvPlanningUnit")]
    public partial class TMvEngagementLetterModel : TMvPlanningModel
    {
        public TMvEngagementLetterModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvEngagementLetterModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvPlanningModel.MetaTMvPlanningModel
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvEngagementLetterModel).TypeHandle;
                FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvEngagementLetterModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvEngagementLetterModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
