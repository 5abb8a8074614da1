/*
 * Defines a checklist form model. On top of the audit form base, it adds one grid, "checklist",
 * whose columns are a string note, a string answer and a boolean "add-to-pm". Its two constructors
 * match the base: one takes a navigation-tree form item, the other an XML element with its file
 * version. The nested Metaclass is the class reference, and its two factory overrides call those
 * same constructors. Where the analysis head returns a group and a fixed form id, this metaclass
 * returns empty strings.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace GenericCheckListDocumentUnit
{
    /// <summary>
    /// A checklist form (its id the item's form id, directly under the year): its "checklist" grid with a row a question, its note ("col-note"), answer and whether it goes to the memorandum ("add-to-pm").
    /// </summary>
    [Borland.Delphi.TUnitName("GenericCheckListDocumentUnit")]
    public partial class TGenericCheckListModel : AuditFormMdUnit.TAuditFormMd
    {
        public TGenericCheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TGenericCheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        /// <summary>
        /// Base setup runs first. The grid then gets all three columns, each added with false,
        /// before the grid itself is added to this form with true.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            TGridMd CheckList = new TGridMd("checklist");
            CheckList.AddModel(new TColMd("col-note", new TStrMd("", "")), false);
            CheckList.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            CheckList.AddModel(new TColMd("add-to-pm", new TBoolMd("", false, true)), false);
            AddModel(CheckList, true);
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            /// <summary>
            /// The "new" hides the parent metaclass's Instance, so this class has its own single
            /// reference, while the parent stays reachable through FClassParent.
            /// </summary>
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                // These two fields link the class reference to the model type and to
                // TAuditFormMd's class reference.
                FInstanceTypeHandle = typeof(TGenericCheckListModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                return "";
            }

            public override string HardCodedFormId()
            {
                return "";
            }

            /// <summary>
            /// Builds the model from a form item through the first constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TGenericCheckListModel(ItemMd);
            }

            /// <summary>
            /// Builds the model from XML through the CreateXml constructor, passing Options on
            /// unchanged.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TGenericCheckListModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
