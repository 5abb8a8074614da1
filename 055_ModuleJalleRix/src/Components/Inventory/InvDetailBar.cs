/*
 * Builds the toolbar for a tree of inventory detail rows. Its command properties carry attributes
 * that place them as bar items or submenus, and ComponentInit wires each one to the frame's CRUD
 * object or to the frame's reference, item-number and calculation helpers. The constructor gives
 * the inherited bar items short captions and moves copy and paste to the vertical bar.
 * ComponentInit must run after Frame is available, because the command bodies read Frame, _Frame
 * and _Crud each time they execute. It also listens for focused-row changes and raises
 * FocusedRowNotNull and HasChild, so commands that observe those names re-check whether they can
 * run.
 */
using DevExpress.Xpf.Bars;
using DynamicExpresso;
using MahApps.Metro.IconPacks;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Data;
using System.Dynamic;
using System.Linq;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using AlriVik.Frame;
using ZALRIZA.AppBase.Common;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// The two Operations flags are combined with a bitwise OR, so the attribute carries both.
    /// </summary>
    [ToolBarAttribute(Operations.Diliver | Operations.Tree)]
    public class InvDetailBar : TreeToolBar
    {
        /// <summary>
        /// This is recomputed on every read with an `as` cast, so it is null whenever Frame is not
        /// a FrameTreeInvDetail, and every command that goes through it would then throw on use.
        /// </summary>
        public FrameTreeInvDetail _Frame => Frame as FrameTreeInvDetail;//直接获取影响当前Bar的Frame,(框架中没有保存工具条的位置，所以让这个类把Frame保存起来)
        /// <summary>
        /// Only clear_Founds uses this, and its body dereferences it directly, so it must be
        /// assigned before that command executes.
        /// </summary>
        public InvFoundCRUD _InvFoundCRUD { get; set; }
        /// <summary>
        /// This is null when nothing is focused or when the focused node's Value is not an
        /// InvDetail.
        /// </summary>
        private InvDetail FocusedRow => Frame.FocusedRow?.Value as InvDetail;
        /// <summary>
        /// This is null if the frame's CRUD object is not an InvDetailCRUD, which would break every
        /// command that calls into it.
        /// </summary>
        private InvDetailCRUD _Crud => Frame.CRUD as InvDetailCRUD;
        /// <summary>
        /// Reading Name returns the fixed caption whatever was assigned; the setter only updates
        /// the base value.
        /// </summary>
        public override string Name { get => "清单"; set => base.Name = value; }
        /// <summary>
        /// 清单分组
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(ODR = 100.5, AttachWho = AttachType.Horizontal)]
        [Field(FieldControlType = FieldControlType.Biaoge, DisplayName = "清单分组")]
        public DelegateCommand _subGroup { get; set; }

        /// <summary>
        /// Parent names the submenu property by its identifier string, so renaming _subGroup means
        /// updating every Parent value that refers to it.
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "设置为分组", Parent = "_subGroup", AddSeparator = true)]
        public DelegateCommand<object> 设置为清单分组 { get; set; }

        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "取消分组", Parent = "_subGroup", AddSeparator = true)]
        public DelegateCommand<object> 取消分组 { get; set; }

        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "分组合并至...", Parent = "_subGroup", Kind = PackIconMaterialKind.TableMergeCells)]
        public DelegateCommand<object> 当前分组合并至 { get; set; }

        /// <summary>
        /// 工程类型
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(ODR = 100.5, Parent = "_subGroup")]
        [Field(FieldControlType = FieldControlType.Biaoge, DisplayName = "工程类型")]
        public DelegateCommand _subInvGroupType { get; set; }
        /// <summary>
        /// All five project-type items run the same execute body; they differ only in caption and
        /// in the argument the bar passes as o.
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "工程类型：建筑工程", Parent = "_subInvGroupType")]
        public DelegateCommand<object> 建筑工程 { get; set; }
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "工程类型：安装工程", Parent = "_subInvGroupType")]
        public DelegateCommand<object> 安装工程 { get; set; }
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "工程类型：措施工程", Parent = "_subInvGroupType")]
        public DelegateCommand<object> 措施工程 { get; set; }
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "工程类型：普通工程", Parent = "_subInvGroupType")]
        public DelegateCommand<object> 普通工程 { get; set; }
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "工程类型：其它工程", Parent = "_subInvGroupType")]
        public DelegateCommand<object> 其它工程 { get; set; }

        /// <summary>
        /// The handler is assigned in ComponentInit; until then this property is null.
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "计算", Kind = PackIconMaterialKind.Calculator)]
        public DelegateCommand btn_Calculate { get; set; }


        /// <summary>
        /// This has no ToolBar attribute, so it is not placed on the bar by attribute; it is
        /// assigned in ComponentInit and is enabled only while a row is focused.
        /// </summary>
        public DelegateCommand clear_Founds { get; set; }

        /// <summary>
        /// Each read builds a new DelegateCommand instance, so a binding that reads it more than
        /// once gets separate commands.
        /// </summary>
        public DelegateCommand SetAmountPercent => new DelegateCommand(ExecuteSetAmountPercent);
        /// <summary>
        /// The FocusedRow check short-circuits first, so _Frame.FocusedNode is only read when a row
        /// is focused.
        /// </summary>
        public bool HasChild => FocusedRow != null && _Frame.FocusedNode.HasChildren;

        private void ExecuteSetAmountPercent()
        {
            _Frame.SetAmountPercent();
        }


        /// <summary>
        /// This and ClearReference have no ToolBar attributes; they are created in ComponentInit
        /// for use outside the attribute-built bar.
        /// </summary>
        public DelegateCommand OpenFindReference { get; set; }
        public DelegateCommand ClearReference { get; set; }
        /// <summary>
        /// 套价
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(AttachWho = AttachType.Horizontal)]
        [Field(FieldControlType = FieldControlType.Biaoge, DisplayName = "套价")]
        public DelegateCommand _GroupReference { get; set; }


        /// <summary>
        /// 清除所有清单的配价关系。
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "取消所有套价", Parent = "_GroupReference",Tip = "点击后，将清空所有已套价信息", Kind = PackIconMaterialKind.Delete)]
        public DelegateCommand ClearReferenceAll { get; set; }
        /// <summary>
        /// The execute body delegates to _Frame.find_Reference_child.
        /// </summary>
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "查找套用...", Parent = "_GroupReference", Tip = "查找套用了当前选中清单项的清单项，在显示窗口中双击可对其定位", Kind = PackIconMaterialKind.ArrowUpBoxOutline)]
        public DelegateCommand ShowReferenceItemsView { get; set; }
        [AlriVik.Frame.ViewModel.ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "自动套价", Parent = "_GroupReference", Tip = "自动套价，了解套价规则请点击「帮助」按钮", Kind = PackIconMaterialKind.AutoDownload)]
        public DelegateCommand AutoReference { get; set; }

        /// <summary>
        /// 序号&编码
        /// </summary>
        [ToolBar]
        [Field(FieldControlType = FieldControlType.Biaoge, DisplayName = "序号&编码")]
        public DelegateCommand barSubItem3 { get; set; }

        /// <summary>
        /// The pattern string passed in ComponentInit uses the same separator as this caption:
        /// "1.1" here and "1-1" for the next item.
        /// </summary>
        [ToolBar(DisplayName = "快速序号1：1,1.1,1.1.1", Parent = "barSubItem3")]
        public DelegateCommand btn_SetItemNumber1 { get; set; }

        [ToolBar(DisplayName = "快速序号2：1,1-1,1-1-1", Parent = "barSubItem3")]
        public DelegateCommand btn_SetItemNumber2 { get; set; }

        [ToolBar(DisplayName = "自定义序号...", Parent = "barSubItem3")]
        public DelegateCommand CustomizeItemNumber { get; set; }

        /// <summary>
        /// This and the next three clear items share one helper. A field-name string picks the
        /// ItemNumber or ItemCode column, and a flag picks every row (true) or only the focused
        /// branch (false).
        /// </summary>
        [ToolBar(DisplayName = "清除序号:所有", Tip = "清除当前界面所有清单的序号", Parent = "barSubItem3", Kind = PackIconMaterialKind.Delete, AddSeparator = true)]
        public DelegateCommand ClearItemNumber { get; set; }

        [ToolBar(DisplayName = "清除序号:当前", Tip = "清除选中清单和其子节点的序号", Parent = "barSubItem3", Kind = PackIconMaterialKind.Delete, AddSeparator = true)]
        public DelegateCommand ClearItemNumberFocused { get; set; }

        [ToolBar(DisplayName = "排项目编码...", Parent = "barSubItem3")]
        public DelegateCommand CustomizeItemCode { get; set; }

        [ToolBar(DisplayName = "清除项目编码:所有", Tip = "清除当前界面所有清单的编码", Parent = "barSubItem3", Kind = PackIconMaterialKind.Delete, AddSeparator = true)]
        public DelegateCommand ClearItemCode { get; set; }

        [ToolBar(DisplayName = "清除项目编码:当前", Tip = "清除选中清单和其子节点的编码", Parent = "barSubItem3", Kind = PackIconMaterialKind.Delete, AddSeparator = true)]
        public DelegateCommand ClearItemCodeFocused { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        [ToolBar(AttachWho = AttachType.Vertical)]
        [Field(FieldControlType = FieldControlType.Biaoge, DisplayName = "其它...")]
        public DelegateCommand barSubItem4 { get; set; }

        [ToolBar(DisplayMode = BarItemDisplayMode.Content, DisplayName = "默认排序", Parent = "barSubItem4", Tip = "恢复清单为初始排序状态", Kind = PackIconMaterialKind.SortNumericAscending)]
        public DelegateCommand ClearSort { get; set; }

        [AlriVik.Frame.ViewModel.ToolBar(DisplayName = "帮助...", Kind = PackIconMaterialKind.HelpCircleOutline, AddSeparator = true)]
        public DelegateCommand Help { get; set; }


        /// <summary>
        /// InvDetailBar的构造
        /// </summary>
        /// <param name="Container"></param>
        public InvDetailBar(Unity.IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
            // GetBarItem looks up inherited items by command name; only the caption changes here.
            this.GetBarItem("UICreateCommand").Content = "建同级";
            this.GetBarItem("OrderUp").Content = "上";
            this.GetBarItem("OrderDown").Content = "下";

            this.GetBarItem("LiveUPCommand").Content = "升";
            this.GetBarItem("LiveDownCommand").Content = "降";

            this.GetBarItem("UISearchGridCommand").Content = "搜";
            this.GetBarItem("UIRefreshCommand").Content = "刷";
            // DicBarItemAttribute is used rather than GetBarItem so that the attribute's AttachWho
            // can also be changed; the indexer needs the entry to exist already.
            DicBarItemAttribute["UICopyCommand"].Bar.Content = "复";
            DicBarItemAttribute["UICopyCommand"].ToolBarAttribute.AttachWho = AttachType.Vertical;

            DicBarItemAttribute["UIPastCommand"].Bar.Content = "粘";
            DicBarItemAttribute["UIPastCommand"].ToolBarAttribute.AttachWho = AttachType.Vertical;
        }

        public override void ComponentInit(params object[] args)
        {
            // The base initialisation runs before the subscription and the command setup below.
            base.ComponentInit(args);
            // Each change of Frame.FocusedRow raises both property names, so commands that call
            // ObservesProperty on FocusedRowNotNull or HasChild re-query CanExecute.
            AlriVik.Frame.INotifyPropertyChangedEx.SubscribeListeners<ZALRIZA.AppBase.DataView.ItemNode>(Frame, () => Frame.FocusedRow,
            (e) =>
            {
                RaisePropertyChanged("FocusedRowNotNull");
                RaisePropertyChanged("HasChild");
            });
            // Creating a sibling has no can-execute condition, so it is enabled even with nothing
            // focused.
            UICreateCommand = new DelegateCommand(() => { _Crud.CreateNode(); });
            CreateChildCommand = new DelegateCommand(() => { _Crud.CreateChild(Frame.FocusedRow as ZALRIZA.AppBase.DataView.ItemNode); },
                () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
            UIImportCommand = new DelegateCommand(() => { InventoryImportViewModel.OpenForm(_Frame); });
            // Demoting needs a previous sibling, for example a node with no Previou cannot be
            // demoted. Promoting is allowed only below level 2, so a node at NodeLevel 3 can be
            // promoted and a node at NodeLevel 2 cannot.
            LiveDownCommand = new DelegateCommand(() => { _Crud.LiveDown(); FocusedRowChanged(); }, () => FocusedRowNotNull && (_Frame.FocusedNode.Previou != null)).ObservesProperty(() => FocusedRowNotNull);
            LiveUPCommand = new DelegateCommand(() => { _Crud.LiveUp(); FocusedRowChanged(); }, () => FocusedRowNotNull && _Frame.FocusedNode.NodeLevel > 2).ObservesProperty(() => FocusedRowNotNull);
            // FocusedRowChanged is called after the CRUD move, so it sees the node in its new
            // position.
            OrderUp = new DelegateCommand(() => { _Crud.OrderUpByFrame(Frame); FocusedRowChanged(); }, () => FocusedRowNotNull && _Frame.FocusedNode.CanOdrUp).ObservesProperty(() => FocusedRowNotNull);
            OrderDown = new DelegateCommand(() => { _Crud.OrderDownByFrame(Frame); FocusedRowChanged(); }, () => FocusedRowNotNull && _Frame.FocusedNode.CanOdrDown).ObservesProperty(() => FocusedRowNotNull);
            // Every selected item is cast to RollbackItem; Cast throws InvalidCastException if any
            // selected item is of another type.
            UIRemoveCommand = new DelegateCommand(() => { _Crud.Removes(Frame.SelectedItems.Cast<RollbackItem>().ToList()); }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
            UICopyCommand = new DelegateCommand(() => { CopyPastManager.Copy_InvDetail(Frame); });
            UIPastCommand = new DelegateCommand(() => { CopyPastManager.Past_InvDetail(_Frame, Frame.FocusedRow as ZALRIZA.AppBase.DataView.ItemNode); });
            clear_Founds = new DelegateCommand(() => { _InvFoundCRUD.ClearFounds(Frame as FrameTreeInvDetail); }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
            // The focused row object is saved, focus is cleared, all inventory rows are
            // recalculated and the data source refreshed, and then the same object is focused
            // again.
            btn_Calculate = new DelegateCommand(() =>
            {
                var obj = Frame.FocusedRow;
                Frame.SetFocused(null);
                _Frame.dbProject.Calculates.InvDetail_ALL();
            Frame.DataSource.Refresh();
                Frame.SetFocused(obj);
            });
            Help = new DelegateCommand(() => HelpFactorExtensions.ShowHelp(HelpKey.清单套价));
            ClearReference = new DelegateCommand(() => _Frame._InvDetailReference.ClearReference(_Frame.SelectedItemTuble.ToList()));
            // The clearing runs only inside the yes-action of the confirmation box, and it clears
            // every entry in ReferenceSource rather than just the selection.
            ClearReferenceAll = new DelegateCommand(() => Messagebox.MessageYesAction("您确认要取消所有套价吗？", () =>
            _Frame._InvDetailReference.ClearReference(_Frame._InvDetailReference.ReferenceSource)));
            AutoReference = new DelegateCommand(() => _Frame._InvDetailReference.AutoReferenceAll());
            // CanExecute is true only when HasChild is false. When no row is focused, HasChild is
            // false too, so the command is enabled and ManualReference receives a null FocusedRow.
            OpenFindReference = new DelegateCommand(() => _Frame._InvDetailReference.ManualReference(FocusedRow), () => !HasChild).ObservesProperty(() => HasChild);
            ShowReferenceItemsView = new DelegateCommand(() => _Frame.find_Reference_child());
            // Both quick numbering commands call the same method and differ only in the pattern
            // string.
            btn_SetItemNumber1 = new DelegateCommand(() => { _Frame._InvDetailItemNumber.SetItemNumber("1.1"); });
            btn_SetItemNumber2 = new DelegateCommand(() => { _Frame._InvDetailItemNumber.SetItemNumber("1-1"); });

            CustomizeItemNumber = new DelegateCommand(() => { _Frame._InvDetailItemNumber.CustomizeItemNumber(); });
            // Passing true clears ItemNumber on every row; the focused variant passes false to
            // limit it to the selected row and its children.
            ClearItemNumber = new DelegateCommand(() => { _Frame._InvDetailItemNumber.ClearItemCodeOrNumber("ItemNumber", true); });
            ClearItemNumberFocused = new DelegateCommand(() => { _Frame._InvDetailItemNumber.ClearItemCodeOrNumber("ItemNumber", false); });

            CustomizeItemCode = new DelegateCommand(() => { _Frame._InvDetailItemNumber.CustomizeItemCode(); });
            ClearItemCode = new DelegateCommand(() => { _Frame._InvDetailItemNumber.ClearItemCodeOrNumber("ItemCode", true); });
            ClearItemCodeFocused = new DelegateCommand(() => { _Frame._InvDetailItemNumber.ClearItemCodeOrNumber("ItemCode", false); });
            // A project type can be set on any focused row except one whose InvType is 定额.
            Func<bool> canSetInvType = () => FocusedRowNotNull && _Frame.FocusedValue.InvType != InvDetail.INVType.定额;
            // Making a row a group requires its InvType to be exactly 按工程项目计.
            Func<bool> canSetInvGcXm = () => FocusedRowNotNull && _Frame.FocusedValue.InvType == InvDetail.INVType.按工程项目计;

            // These commands observe FocusedRow, but this class itself raises only
            // FocusedRowNotNull and HasChild. Each one passes the focused node and the
            // bar-supplied argument o to SetINVType.
            建筑工程 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => canSetInvType()).ObservesProperty(() => FocusedRow);
            安装工程 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => canSetInvType()).ObservesProperty(() => FocusedRow);
            普通工程 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => canSetInvType()).ObservesProperty(() => FocusedRow);
            措施工程 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => canSetInvType()).ObservesProperty(() => FocusedRow);
            其它工程 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => canSetInvType()).ObservesProperty(() => FocusedRow);
            // This reuses SetINVType with the argument o, and it is guarded by the stricter
            // canSetInvGcXm check.
            设置为清单分组 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => canSetInvGcXm()).ObservesProperty(() => FocusedRow);
            // Ungrouping calls SetINVTypes with only the argument and no node, and it is enabled
            // only on a row whose InvType is 多项合一合计.
            取消分组 = new DelegateCommand<object>((o) => { _Crud.SetINVTypes(o); }, (o) => FocusedRowNotNull && _Frame.FocusedValue.InvType == InvDetail.INVType.多项合一合计).ObservesProperty(() => FocusedRow);
            // Merging is enabled whenever any row is focused; no InvType condition applies.
            当前分组合并至 = new DelegateCommand<object>((o) => { _Crud.SetINVType(_Frame.FocusedNode, o); }, (o) => FocusedRowNotNull).ObservesProperty(() => FocusedRow);
        }
    }
}
