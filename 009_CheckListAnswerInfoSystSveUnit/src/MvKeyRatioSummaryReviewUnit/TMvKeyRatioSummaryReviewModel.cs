/*
 * Declares the key ratio summary review form model. On top of the audit form's pages it adds one
 * text model, "annotations", starting empty. Its class reference places it in the "/key-ratios"
 * group with the fixed id "key-ratio-summary-review", and TMvFormItemMd.GetMvAddress joins the
 * year, that group and the item's form id in lower case. The factory overrides build the model
 * from a navigation tree item or from an XML element.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvKeyRatioSummaryReviewUnit
{
    /// <summary>
    /// The summary review of the key ratios, beside the key ratio form: the key ratios are the audit's key ratio manager's,
    /// the form holds the reviewer's "annotations" (which its printout prints).
    /// </summary>
    [Borland.Delphi.TUnitName("MvKeyRatioSummaryReviewUnit")]
    public partial class TMvKeyRatioSummaryReviewModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvKeyRatioSummaryReviewModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            // The base class sets up its pages first, and the annotations model is added after
            // that.
            base.PageFactory(ItemMd, FormCaption);
            AddModel(new TStrMd("annotations", ""), true);
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvKeyRatioSummaryReviewModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvKeyRatioSummaryReviewModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                return "/key-ratios";
            }

            public override string HardCodedFormId()
            {
                // The key ratio form shares the "/key-ratios" group, so only this id tells the two
                // forms apart there.
                return "key-ratio-summary-review";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvKeyRatioSummaryReviewModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvKeyRatioSummaryReviewModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
