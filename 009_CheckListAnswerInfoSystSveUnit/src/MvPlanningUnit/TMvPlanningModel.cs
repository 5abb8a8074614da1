/*
 * Base of the planning forms. Both constructors pass the form item or the saved XML element
 * straight to TAuditFormMd. MetaTMvPlanningModel is the class reference that the planning form
 * references derive from, and it gives them their group string. Its single Instance is built by
 * the static constructor.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvPlanningUnit
{
    /// <summary>
    /// A form of the planning stage: its model lies under the year in the group "planning"
    /// ("/root/years[1]/planning/Selection").
    /// </summary>
    [Borland.Delphi.TUnitName("MvPlanningUnit")]
    public partial class TMvPlanningModel : AuditFormMdUnit.TAuditFormMd
    {
        public const string cGroup = "planning";

        public TMvPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvPlanningModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTMvPlanningModel : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            /// <summary>
            /// Only the static constructor sets this; each derived reference shown reads it as its
            /// parent link.
            /// </summary>
            public static new MetaTMvPlanningModel Instance;

            public MetaTMvPlanningModel()
            {
                FInstanceTypeHandle = typeof(TMvPlanningModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            static MetaTMvPlanningModel()
            {
                Instance = new MetaTMvPlanningModel();
            }

            /// <summary>
            /// Joins "/" and "planning" into "/planning", for this reference and for each derived
            /// one that does not override it.
            /// </summary>
            public override string GroupString()
            {
                return "/" + cGroup;
            }
        }
    }
}
