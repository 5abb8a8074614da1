using Borland.Delphi;
using Borland.Vcl.Units;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
    /// <summary>
    /// A navigation tree item that opens a form: the form's model class (its class name, as
    /// TMd.ClassName gives it) and form id. The form's data lies at GetMvAddress.
    /// </summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TMvFormItemMd : TItemMd
    {
        internal string FModelClassName;
        internal string FFormId;
        internal int FGuideTextNumber;
        internal bool FReadOnly;
        internal bool FEnabled;

        protected TMvFormItemMd() : base()
        {
        }

        public TMvFormItemMd(string ModelClassName, string FormId, string Caption, int GuideTextNumber, string Guid, bool IsMenu, bool ReadOnly, TItemType ItemType, bool Enabled, TVisible Visible)
            : base(Guid, Caption, ItemType, Visible)
        {
            FModelClassName = ModelClassName ?? "";
            FFormId = FormId ?? "";
            FGuideTextNumber = GuideTextNumber;
            FIsMenu = IsMenu;
            FReadOnly = ReadOnly;
            FEnabled = Enabled;
        }

        /// <summary>Whether the form is shown read only.</summary>
        public bool ReadOnly
        {
            get { return FReadOnly; }
        }

        public string ModelClassName
        {
            get { return FModelClassName; }
        }

        public string FormId
        {
            get { return FFormId; }
            set { FFormId = value ?? ""; }
        }

        /// <summary>The number of the guide text shown at the top of the form.</summary>
        public int GuideTextNumber
        {
            get { return FGuideTextNumber; }
        }

        /// <summary>
        /// The class reference of the form's model, found among the registered form models by its class name; nil when not registered.
        /// </summary>
        public AuditFormMdUnit.TAuditFormMd.MetaClass GetFormMetaClass()
        {
            return AuditFormMdUnit.TAuditFormMd.MetaClass.FindFormClass(FModelClassName);
        }

        /// <summary>
        /// The address of the form's model: the year, the form class's group, and the form id, in lower case
        /// (as the form classes address their own models: year + GroupString + "/" + HardCodedFormId; a group is
        /// written with or without its leading "/").
        /// </summary>
        public override string GetMvAddress()
        {
            AuditFormMdUnit.TAuditFormMd.MetaClass FormClass = GetFormMetaClass();
            string Group = FormClass != null ? FormClass.GroupString() : "";
            return SysUtils.AnsiLowerCase(new TAddress(GetYearStr() + "/" + Group + "/" + FFormId).GetAsString());
        }

        /// <summary>
        /// The form's model in the storage unit, nil while the form has no data.
        /// </summary>
        public AuditFormMdUnit.TAuditFormMd GetAuditFormMd()
        {
            return ModelManager == null ? null : ModelManager.GetModelWithAddress(GetMvAddress()) as AuditFormMdUnit.TAuditFormMd;
        }

        /// <summary>
        /// The form's model, made from this item by the form's class (and placed at GetMvAddress) when the file
        /// has none yet.
        /// </summary>
        public override AuditFormMdUnit.TAuditFormMd FormDataNeeded()
        {
            AuditFormMdUnit.TAuditFormMd Result = GetAuditFormMd();
            if (Result != null || ModelManager == null)
                return Result;
            AuditFormMdUnit.TAuditFormMd.MetaClass FormClass = GetFormMetaClass();
            if (FormClass == null)
                throw new System.Exception("The form class " + FModelClassName + " of \"" + FCaption + "\" is not registered");
            string Address = GetMvAddress();
            int Slash = Address.LastIndexOf('/');
            TMd Parent = ForceModel(ModelManager, Address.Substring(0, Slash));
            Result = (AuditFormMdUnit.TAuditFormMd)FormClass.__n44d8890f883820620ec58307(this);
            Parent.AddModel(Result, true);
            return Result;
        }

        /// <summary>
        /// The model at Address, made (as plain models) down from the nearest one that exists; a missing year
        /// ("years[1]") is not made: the file has no such financial year.
        /// </summary>
        static TMd ForceModel(TModelManager ModelManager, string Address)
        {
            TMd Md = ModelManager.GetModelWithAddress(Address);
            if (Md != null)
                return Md;
            int Slash = Address.LastIndexOf('/');
            if (Slash <= 0 || Address.IndexOf('[', Slash) >= 0)
                throw new System.Exception("No model at " + Address);
            return ForceModel(ModelManager, Address.Substring(0, Slash)).AddModel(new TMd(Address.Substring(Slash + 1)), false);
        }

        protected internal override void WriteData(Borland.Vcl.IXMLNode Node, TWriteXmlParam Param)
        {
            base.WriteData(Node, Param);
            AppendTextNode(TMd.Meta.Instance, Node, "class", FModelClassName);
            AppendTextNode(TMd.Meta.Instance, Node, "form", FFormId);
            AppendTextNode(TMd.Meta.Instance, Node, "guide", FGuideTextNumber.ToString());
            AppendTextNode(TMd.Meta.Instance, Node, "ro", FReadOnly ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "enabled", FEnabled ? "1" : "0");
        }

        protected internal override void ReadData(Borland.Vcl.IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            base.ReadData(Node, FileVersion);
            FModelClassName = Text(Node, "class");
            FFormId = Text(Node, "form");
            FGuideTextNumber = Number(Node, "guide");
            FReadOnly = Text(Node, "ro") == "1";
            FEnabled = Text(Node, "enabled") == "1";
        }

        /// <summary>
        /// Opens the form's data and shows the form in the main form's view manager (read only when the item or the file
        /// is); nothing is shown without a main form's view manager or outside a document.
        /// </summary>
        public override void Execute()
        {
            FormDataNeeded();
            MvMainFormUnit.TMvMainForm MainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
            AuditStorageUnit.TAuditStorageUnit Document = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this) as AuditStorageUnit.TAuditStorageUnit;
            if (MainForm == null || MainForm.ViewManager == null || Document == null)
                return;
            AuditMvModelUnit.TAuditMvModelManager Manager = (AuditMvModelUnit.TAuditMvModelManager)Document.StorageUnit.InsertModelManager(typeof(AuditMvModelUnit.TAuditMvModelManager));
            AuditMvViewUnit.TAuditMvViewOptions Options = new AuditMvViewUnit.TAuditMvViewOptions();
            Options.ReadOnly = FReadOnly || Document.UserHasLockedFile;
            MainForm.ViewManager.ShowView(Manager.GetModel(GetMvAddress()), Options);
        }

        /// <summary>
        /// The first form item at or below Root whose form id is FormId (without case); nil when none.
        /// </summary>
        public static TMvFormItemMd FindMvForm(TMd Root, string FormId)
        {
            return Find(Root, Item => SysUtils.AnsiSameText(Item.FFormId, FormId));
        }

        /// <summary>
        /// The first form item at or below Root whose form's model class is ModelClassName; nil when none.
        /// </summary>
        public static TMvFormItemMd FindMvForm_FromModelClass(TMd Root, string ModelClassName)
        {
            return Find(Root, Item => SysUtils.AnsiSameText(Item.FModelClassName, ModelClassName));
        }

        /// <summary>
        /// FindMvForm_FromModelClass as a class method.
        /// </summary>
        public static TMvFormItemMd FindFormItemMd(fq Self, string ModelClassName, TMd Root)
        {
            return FindMvForm_FromModelClass(Root, ModelClassName);
        }

        internal static TMvFormItemMd Find(TMd Root, System.Predicate<TMvFormItemMd> Match)
        {
            if (Root == null)
                return null;
            TMvFormItemMd Item = Root as TMvFormItemMd;
            if (Item != null && Match(Item))
                return Item;
            for (int I = 0; I < Root.ModelCount(); I++)
            {
                TMvFormItemMd Found = Find(Root.GetModel(I), Match);
                if (Found != null)
                    return Found;
            }
            return null;
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class fq : TMd.Meta
        {
            public static readonly fq bpe = new fq();

            public fq() : base(typeof(TMvFormItemMd).TypeHandle)
            {
            }
        }
    }
}
