using Borland.Vcl.Units;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public enum TItemType
    {
        itemStandard,
        itItem,
        itCommand,
        itFormWithAddress
    }

    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public enum TVisible
    {
        vsAlways,
        vPinVisible
    }

    /// <summary>
    /// One item of the navigation tree (a program, a stage, a folder, a command or a form): its id is the
    /// item's GUID, its children are its sub-items. The tree lies in the storage unit's models (GetTreeModel).
    /// </summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TItemMd : TMd
    {
        internal string FCaption;
        internal TItemType FItemType;
        internal TVisible FVisible;
        internal bool FIsMenu;
        internal string FActiveStageStr = "";

        protected TItemMd() : base()
        {
        }

        public TItemMd(string Guid, string Caption, TItemType ItemType, TVisible Visible) : base(Guid)
        {
            FCaption = Caption ?? "";
            FItemType = ItemType;
            FVisible = Visible;
        }

        public string Caption
        {
            get { return FCaption; }
            set { FCaption = value; }
        }

        public TItemType ItemType
        {
            get { return FItemType; }
        }

        /// <summary>True for a program or stage that the main menu shows as a top menu.</summary>
        public bool IsMenu
        {
            get { return FIsMenu; }
            set { FIsMenu = value; }
        }

        /// <summary>The stage (TNavigationViewTypesConverter's text) this program or stage item stands for; empty for other items.</summary>
        public string ActiveStageStr
        {
            get { return FActiveStageStr; }
            set { FActiveStageStr = value ?? ""; }
        }

        /// <summary>
        /// The item with id Guid (compared without case, as GUIDs are written both ways) at or below Root; nil when none.
        /// </summary>
        public static TItemMd FindItemMdFromGuid(string Guid, TMd Root)
        {
            if (Root == null)
                return null;
            TItemMd Item = Root as TItemMd;
            if (Item != null && SysUtils.AnsiSameText(Item.Id, Guid))
                return Item;
            for (int I = 0; I < Root.ModelCount(); I++)
            {
                TItemMd Found = FindItemMdFromGuid(Guid, Root.GetModel(I));
                if (Found != null)
                    return Found;
            }
            return null;
        }

        /// <summary>
        /// The item with id Guid in the storage unit's navigation tree; nil when it has none.
        /// </summary>
        public static TItemMd FindItemMdFromGuid(string Guid, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return AppStorageUnit == null ? null : FindItemMdFromGuid(Guid, AppStorageUnit.GetTreeModel(false));
        }

        /// <summary>
        /// The program or stage item for the stage named Text (its ActiveStageStr) at or below Root; nil when none.
        /// </summary>
        public static TItemMd FindProgramOrStageItemFromText(TMd Root, string Text)
        {
            if (Root == null)
                return null;
            TItemMd Item = Root as TItemMd;
            if (Item != null && Item.FActiveStageStr != "" && SysUtils.AnsiSameText(Item.FActiveStageStr, Text))
                return Item;
            for (int I = 0; I < Root.ModelCount(); I++)
            {
                TItemMd Found = FindProgramOrStageItemFromText(Root.GetModel(I), Text);
                if (Found != null)
                    return Found;
            }
            return null;
        }

        /// <summary>
        /// Whether the item shows for this storage unit: it must lie in that unit's tree, and a hidden item
        /// hides its sub-items too. Every visibility the tree names (vsAlways, vPinVisible) shows the item.
        /// </summary>
        public bool GetVisible(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            if (AppStorageUnit == null || ModelManager == null || ModelManager != AppStorageUnit.ModelManager)
                return false;
            TItemMd Parent = Owner as TItemMd;
            return Parent == null || Parent.GetVisible(AppStorageUnit);
        }

        /// <summary>
        /// The address of the financial year the item's forms belong to: the current year ("/root/years[1]").
        /// </summary>
        public string GetYearStr()
        {
            return CompDataUnit.TCompData.MakeYearsStr(1);
        }

        /// <summary>
        /// Writes the item's caption, kind, visibility, menu flag and stage beside its sub-items, so the tree is kept in the file.
        /// </summary>
        protected internal override void WriteData(Borland.Vcl.IXMLNode Node, TWriteXmlParam Param)
        {
            AppendTextNode(TMd.Meta.Instance, Node, "caption", FCaption);
            AppendTextNode(TMd.Meta.Instance, Node, "type", ((int)FItemType).ToString());
            AppendTextNode(TMd.Meta.Instance, Node, "visible", ((int)FVisible).ToString());
            AppendTextNode(TMd.Meta.Instance, Node, "menu", FIsMenu ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "stage", FActiveStageStr);
            AppendTextNode(TMd.Meta.Instance, Node, "amount-of-documentation", ((int)FAmountOfDocumentation).ToString());
            AppendTextNode(TMd.Meta.Instance, Node, "small-documentation", FSmallDocumentation ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "signable", FSignable ? "1" : "0");
        }

        protected internal override void ReadData(Borland.Vcl.IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            FCaption = Text(Node, "caption");
            FItemType = (TItemType)Number(Node, "type");
            FVisible = (TVisible)Number(Node, "visible");
            FIsMenu = Text(Node, "menu") == "1";
            FActiveStageStr = Text(Node, "stage");
            FAmountOfDocumentation = (TAmountOfDocumentationSet)Number(Node, "amount-of-documentation");
            FSmallDocumentation = Text(Node, "small-documentation") == "1";
            FSignable = Text(Node, "signable") == "1";
        }

        /// <summary>The text of the data node Name (empty when the file has none).</summary>
        protected static string Text(Borland.Vcl.IXMLNode Node, string Name)
        {
            Borland.Vcl.IXMLNode Child = Node.GetChildNodes().FindNode(Name);
            return Child != null ? Child.GetText() : "";
        }

        protected static int Number(Borland.Vcl.IXMLNode Node, string Name)
        {
            int Result;
            return int.TryParse(Text(Node, Name), out Result) ? Result : 0;
        }

        /// <summary>
        /// Runs the item: a form item shows its form, a command item runs its command, a work paper item shows its post's
        /// form (see their overrides); other items hold no action of their own.
        /// </summary>
        public virtual void Execute()
        {
        }
    }
}
