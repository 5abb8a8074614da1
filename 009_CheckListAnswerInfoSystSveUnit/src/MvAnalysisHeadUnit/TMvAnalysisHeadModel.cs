/*
 * Defines the analyses' head form, an audit form that adds nothing to the base. It is built either
 * from a navigation-tree form item or from an XML element with its file version. The nested
 * Metaclass is its class reference. It names TAuditFormMd's metaclass as its parent, gives the
 * group "/analysis" and the fixed form id "analysis-head", and its two factory overrides build the
 * model through the matching constructor.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvAnalysisHeadUnit
{
    /// <summary>
    /// The head form of the analyses (what the analytical review found), under the year in "analysis".
    /// </summary>
    [Borland.Delphi.TUnitName("MvAnalysisHeadUnit")]
    public partial class TMvAnalysisHeadModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvAnalysisHeadModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAnalysisHeadModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            /// <summary>
            /// Hides the parent's Instance, so this form type has its own single class reference.
            /// </summary>
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvAnalysisHeadModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            /// <summary>
            /// The generic checklist returns empty strings here, whereas this form names both its
            /// group and its id.
            /// </summary>
            public override string GroupString()
            {
                return "/analysis";
            }

            public override string HardCodedFormId()
            {
                return "analysis-head";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAnalysisHeadModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAnalysisHeadModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
