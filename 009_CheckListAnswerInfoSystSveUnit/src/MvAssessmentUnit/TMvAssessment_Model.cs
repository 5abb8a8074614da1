/*
 * Defines three assessment form models, each paired with a nested metaclass that records the
 * model's type and its parent's metaclass. Each metaclass creates its model either from a form
 * item or from an XML element with its file version and options. TMvAssessMModel extends
 * TMvAssessment_Model, and its metaclass extends ng in the same way, so the chain of parent
 * metaclasses follows the chain of classes. Only TMvAssessmentHeadModel builds content of its own:
 * its PageFactory adds a checklist, a three-column actions grid and a conclusion text after what
 * the base builds.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvAssessmentUnit
{
    /// <summary>
    /// An assessment form (no file holds the base; the accounting note, note, cash flow and group forms derive from it).
    /// No file shows a group for its models, so they lie directly under the year.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAssessmentUnit")]
    public partial class TMvAssessment_Model : AuditFormMdUnit.TAuditFormMd
    {
        public TMvAssessment_Model(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAssessment_Model(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ng : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            /// <summary>
            /// The one metaclass object of TMvAssessment_Model; the metaclass of TMvAssessMModel
            /// names it as its parent.
            /// </summary>
            public static readonly ng bpj = new ng();

            public ng()
            {
                FInstanceTypeHandle = typeof(TMvAssessment_Model).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            /// <summary>
            /// Creates the model from a form item; the subclass's metaclass overrides this so that
            /// a TMvAssessMModel is made instead.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAssessment_Model(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAssessment_Model(ModelElement, FileVersion, Options);
            }
        }
    }

    /// <summary>An assessment of a post (no file holds it; the form list names it).</summary>
    [Borland.Delphi.TUnitName("MvAssessmentUnit")]
    public partial class TMvAssessMModel : TMvAssessment_Model
    {
        public TMvAssessMModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAssessMModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvAssessment_Model.ng
        {
            public static readonly Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                // The base ng constructor has already run and set the type handle to
                // TMvAssessment_Model and the parent to TAuditFormMd's metaclass. These two lines
                // overwrite both, so they must stay after the base call.
                FInstanceTypeHandle = typeof(TMvAssessMModel).TypeHandle;
                // Reading ng.bpj runs ng's static initializer first, so the parent is set to an ng
                // that has already been created.
                FClassParent = TMvAssessment_Model.ng.bpj;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAssessMModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAssessMModel(ModelElement, FileVersion, Options);
            }
        }
    }

    /// <summary>
    /// The head of the assessment forms (no file holds it): its checklist, the audit actions ("checklisten": each
    /// action's caption, answer and note) and the conclusion, as its printout reads them.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAssessmentUnit")]
    public partial class TMvAssessmentHeadModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvAssessmentHeadModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAssessmentHeadModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        /// <summary>
        /// Lays out the head form's models: the base's models come first, then the checklist from
        /// the printout unit, the "checklisten" grid and the "conclusion" text, under the ids the
        /// printout reads.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(AuditPrint.TAuditPrintout.NewCheckList(), true);
            // Each row of this grid is one audit action; its three string columns hold the
            // action's caption, answer and note, and all of them start empty.
            TGridMd Actions = new TGridMd("checklisten");
            Actions.AddModel(new TColMd("caption", new TStrMd("", "")), false);
            Actions.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            Actions.AddModel(new TColMd("col-note", new TStrMd("", "")), false);
            AddModel(Actions, true);
            AddModel(new TStrMd("conclusion", ""), true);
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvAssessmentHeadModel).TypeHandle;
                // Points straight at TAuditFormMd's metaclass, because the head form derives from
                // TAuditFormMd and not from TMvAssessment_Model.
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAssessmentHeadModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAssessmentHeadModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
