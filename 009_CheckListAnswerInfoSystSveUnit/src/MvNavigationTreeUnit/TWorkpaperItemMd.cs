namespace MvNavigationTreeUnit
{
    /// <summary>
    /// A work paper of the navigation tree: its post (the id of the audit programme's post it documents) and its kind; the
    /// item's id is its GUID and its caption the post.
    /// </summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TWorkpaperItemMd : TItemMd
    {
        internal string FPost = "";
        internal ReTypes.TMvWorkPaperKind FKind;
        internal int FYearIndex;
        internal bool FEnabled;

        protected TWorkpaperItemMd() : base()
        {
        }

        /// <summary>aYearIndex: the financial year the work paper belongs to (-1 the current file's).</summary>
        public TWorkpaperItemMd(string aPost, ReTypes.TMvWorkPaperKind aKind, int aYearIndex, string aGuid, bool aIsMenu, TItemType aItemType, bool aEnabled)
            : base(aGuid, aPost, aItemType, TVisible.vsAlways)
        {
            FPost = aPost ?? "";
            FKind = aKind;
            FYearIndex = aYearIndex;
            FIsMenu = aIsMenu;
            FEnabled = aEnabled;
        }

        public string Post
        {
            get { return FPost; }
        }

        public ReTypes.TMvWorkPaperKind Kind
        {
            get { return FKind; }
        }

        /// <summary>
        /// Runs the work paper: the form of its post (the form item whose form id is the post) is shown, as when that item
        /// is run; nothing when the tree has no such form.
        /// </summary>
        public override void Execute()
        {
            BaseAppStorageUnit.TBaseAppStorageUnit Document = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
            TMvFormItemMd Form = Document == null ? null : TMvFormItemMd.FindMvForm(Document.GetTreeModel(false), FPost);
            if (Form != null)
                Form.Execute();
        }

        protected internal override void WriteData(Borland.Vcl.IXMLNode Node, MvModelUnit.TWriteXmlParam Param)
        {
            base.WriteData(Node, Param);
            AppendTextNode(MvModelUnit.TMd.Meta.Instance, Node, "post", FPost);
            AppendTextNode(MvModelUnit.TMd.Meta.Instance, Node, "kind", ((int)FKind).ToString());
            AppendTextNode(MvModelUnit.TMd.Meta.Instance, Node, "year-index", FYearIndex.ToString());
            AppendTextNode(MvModelUnit.TMd.Meta.Instance, Node, "enabled", FEnabled ? "1" : "0");
        }

        protected internal override void ReadData(Borland.Vcl.IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            base.ReadData(Node, FileVersion);
            FPost = Text(Node, "post");
            FKind = (ReTypes.TMvWorkPaperKind)Number(Node, "kind");
            int.TryParse(Text(Node, "year-index"), out FYearIndex);
            FEnabled = Text(Node, "enabled") == "1";
        }
    }
}
