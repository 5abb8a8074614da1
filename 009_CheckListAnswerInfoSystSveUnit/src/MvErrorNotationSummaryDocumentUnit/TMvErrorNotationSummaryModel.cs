/*
 * Builds the error notation summary model and its class reference. The model adds nothing to
 * TAuditFormMd. Besides the usual pair of factory overrides for a form item or a saved XML
 * element, the nested Metaclass overrides GroupString and HardCodedFormId, which the other form
 * references shown do not, so it fixes the group path and the form id itself instead of taking the
 * base values.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvErrorNotationSummaryDocumentUnit
{
    /// <summary>
    /// The error notation summary (the errors of the posts' error registers together, with the conclusion), under the year in "error-notations".
    /// </summary>
    [Borland.Delphi.TUnitName("MvErrorNotationSummaryDocumentUnit")]
    public partial class TMvErrorNotationSummaryModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvErrorNotationSummaryModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvErrorNotationSummaryModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvErrorNotationSummaryModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                // A fixed group path, leading slash included, returned whatever form item the
                // model comes from.
                return "/error-notations";
            }

            public override string HardCodedFormId()
            {
                // The id is a constant, the same for every instance of this form.
                return "error-notation-summary";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvErrorNotationSummaryModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvErrorNotationSummaryModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
