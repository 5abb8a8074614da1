using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvClosingAuditCheckListUnit
{
    /// <summary>
    /// A closing audit checklist form (no other file holds the base; its class reference stands in the closing audit
    /// printout unit as a skeleton). No file shows a group for its models, so they lie directly under the year. Its
    /// fields are the ones its printout reads: the checklist and the description.
    /// </summary>
    [Borland.Delphi.TUnitName("MvClosingAuditCheckListUnit")]
    public partial class TMvBaseClosingAuditCheckListModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvBaseClosingAuditCheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvBaseClosingAuditCheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(AuditPrint.TAuditPrintout.NewCheckList(), true);
            AddModel(new TStrMd("descriptiontext-memo", ""), true);
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public partial class nb : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly nb bpe = new nb();

            public nb()
            {
                FInstanceTypeHandle = typeof(TMvBaseClosingAuditCheckListModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvBaseClosingAuditCheckListModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvBaseClosingAuditCheckListModel(ModelElement, FileVersion, Options);
            }
        }
    }

    // The constructors of the administration checklist form and its class reference's singleton (no other file holds them).
    public partial class TMvAdministrationCACheckListModel
    {
        public static TMvAdministrationCACheckListModelClass MvAdministrationCACheckListModelClassInstance;

        public TMvAdministrationCACheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAdministrationCACheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }

    // The constructors of the communication checklist form and its class reference's singleton (no other file holds them).
    public partial class TMvCommunicationCACheckListModel
    {
        public static TMvCommunicationCACheckListModelClass MvCommunicationCACheckListModelClassInstance;

        public TMvCommunicationCACheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvCommunicationCACheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }

    // The constructors of the going checklist form and its class reference's singleton (no other file holds them).
    public partial class TMvGoingCACheckListModel
    {
        public static GoingCACheckListModelClass bsm;

        public TMvGoingCACheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvGoingCACheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }

    // The constructors of the service checklist form and its class reference's singleton (no other file holds them).
    public partial class TMvServiceCACheckListModel
    {
        public static ServiceCACheckListModelClass bsk;

        public TMvServiceCACheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvServiceCACheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }
}
