/*
 * Builds the summary review head form from a tree item or an XML element, as the other forms are
 * built. Its PageFactory extends the base page set with a checklist and an empty text field with
 * the id "conclusion". Its class reference overrides two methods that call the two constructors,
 * so code holding only the reference creates this type.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvSummaryReviewUnit
{
    /// <summary>The head of the summary review forms (no file holds it): its checklist and conclusion, as its printout reads them.</summary>
    [Borland.Delphi.TUnitName("MvSummaryReviewUnit")]
    public partial class TMvSummaryReviewHeadModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvSummaryReviewHeadModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvSummaryReviewHeadModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        /// <summary>
        /// base.PageFactory runs first, so the base form's own models are set up before the two
        /// added here; the "conclusion" text starts with an empty value.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(AuditPrint.TAuditPrintout.NewCheckList(), true);
            AddModel(new TStrMd("conclusion", ""), true);
        }

        /// <summary>
        /// The parent is the audit form's class reference, as with the other head forms in this
        /// document.
        /// </summary>
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvSummaryReviewHeadModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvSummaryReviewHeadModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvSummaryReviewHeadModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
