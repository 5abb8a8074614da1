/*
 * Toolbar view models for the inventory screens: a quota bar, a quota-item bar, a group-tree bar,
 * an import bar and two pricing-reference bars. Each constructor fixes the bar's title and
 * relabels inherited buttons. The data-bound bars then build their DelegateCommands in
 * ComponentInit, after base.ComponentInit, and keep them current by subscribing to frame focus
 * changes and raising the property names their commands observe. The last three bars only declare
 * attributed commands with public setters, which are their only way to get a value.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Linq;
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Linq;

using Unity;
using ZALRIZA;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Module;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture;
using AlriVik.Resource;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using System.ComponentModel;
using Prism.Modularity;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Data.Filtering;
using System.Text.RegularExpressions;
using DevExpress.Xpf.RichEdit;
using System.Data;
using MahApps.Metro.IconPacks;
using System.Linq.Expressions;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 定额操作条
    /// </summary>
    [ToolBar(Operations.View|DetailToolBarAttribute.FFound, Distance = 1000)]
    public class InvFoundBar : DataBar
    {
        /// <summary>
        /// The cast yields null unless the hosting frame is an InvFoundFrameGrid, so every member
        /// below assumes this bar sits on that grid.
        /// </summary>
        private InvFoundFrameGrid _Frame => Frame as InvFoundFrameGrid;
        /// <summary>
        /// This is re-read on each access, so it always follows whatever CRUD the frame holds at
        /// call time.
        /// </summary>
        private InvFoundCRUD _CRUD => _Frame.CRUD as InvFoundCRUD;

        /// <summary>
        /// The getter ignores the stored value and always returns the fixed title; the setter only
        /// forwards to the base.
        /// </summary>
        public override string Name
        {
            get => "清单定额";

            set => base.Name = value;
        }
        
        /// <summary>
        /// GetBarItem finds buttons by command property name, so the string must match the
        /// UICreateCommand property exactly.
        /// </summary>
        public InvFoundBar(IUnityContainer Container)
               : base(Container)
        {
            SearchTip = "请输入";

            GetBarItem("UICreateCommand").Content = "新建";
        }
        


        /// <summary>
        /// The base call must run first, because the commands assigned below replace the ones the
        /// base set up, and the frames must already be attached.
        /// </summary>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Create is enabled only when HasChild holds: the parent tree's focused node exists
            // and has no children. For example, a focused folder with children gives false, and
            // the button greys out.
            UICreateCommand = new DelegateCommand(() =>
            {
                _CRUD.Create(null);

            },() => HasChild).ObservesProperty(()=> HasChild);

            //查看算价过程
            ShowCalculateView = new DelegateCommand(() => {

                // This is enabled only while a quota row in this grid is focused, since the
                // formula view reads that row.
                _Frame.FFoundFormulaContent();

            }, () => HasFocusedRow).ObservesProperty(()=> HasFocusedRow);

            //人材机去向
            OpenRcjDestination = new DelegateCommand(() => RcjDestinationPageViewModel.ShowFrom(Container));
            
            // Both the parent frame and this grid are handed over, so the inserted quotas land
            // under the parent's focused node; null is passed as the third argument.
            OpenFoundDialog = new DelegateCommand(() =>
            {
                InvDetailFoundOperate.FoundFromFoundAdv(_Frame.ParentFrame, _Frame, null);

            },() => HasChild).ObservesProperty(() => HasChild);

            // Paste needs no can-execute; it checks focus itself and does nothing when the parent
            // tree has no focused row.
            UIPastCommand = new DelegateCommand(()=> {

                if (_Frame.ParentFrame.FocusedRow == null) return;
                // The paste target is the InvDetail behind the parent's focused row, not this
                // grid's own row.
                ZALRIZA.AppBase.DbCore.CopyPastManager.Past_InvFound(Frame,
                    _Frame.ParentFrame.FocusedRow.ItemValue<InvDetail>());

            });
            //考虑2个地方商切换目录时会出问题，
            _Frame.ParentFrame.SubscribeListeners<ItemNode>(() => _Frame.ParentFrame.FocusedRow, item =>
            {
                // Raising HasChild when the parent focus changes is what makes the
                // ObservesProperty commands re-query their can-execute; without it, Create and
                // OpenFoundDialog would stay stuck in their old state.
                RaisePropertyChanged("HasChild");
                
            });
            // Focus changes in this grid re-evaluate ShowCalculateView through HasFocusedRow.
            Frame.SubscribeListeners<IItemViewModel>(() => Frame.FocusedRow, item =>
            {
                RaisePropertyChanged("HasFocusedRow");
                
            });
        }

        /// <summary>
        /// 判断当前是节点还是框架文件
        /// 框架文件返回true
        /// </summary>
        public bool HasChild => _Frame.ParentFrame.FocusedRow!= null
            && !_Frame.ParentFrame.FocusedRow.ItemValue<ItemNode>().HasChildren;
        

        /// <summary>
        /// This is observed by ShowCalculateView and refreshed by the focus listener in
        /// ComponentInit.
        /// </summary>
        public bool HasFocusedRow => _Frame.FocusedRow != null;

        /// <summary>
        /// 打开人材机查询针对定额的
        /// </summary>
        [ToolBar(0, Distance = 1000,DisplayName = "添加定额...", Tip = "点击后打开定额选择窗口，从窗口中选择定额并插入，您也可以从侧边栏定额树中双击插入", Kind = PackIconMaterialKind.PlaylistPlus, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 99)]
        public DelegateCommand OpenFoundDialog { set; get; }
        
        /// <summary>
        /// 展示算价计算过程
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "定额单价分析", Tip = "查看指定定额的单价分析", Kind = PackIconMaterialKind.ViewArray, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand ShowCalculateView { get; set; }

        /// <summary>
        /// This has no can-execute predicate, so the command is always enabled; it opens a page
        /// resolved from the container.
        /// </summary>
        [ToolBar(0, Distance = 1000 ,DisplayName = "人材机去向...", Kind = PackIconMaterialKind.ViewArray, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
		public DelegateCommand OpenRcjDestination { get; set; }
    }
    /// <summary>
    /// 定额明细操作条
    /// </summary>
    [ToolBar(Operations.View| DetailToolBarAttribute.FFound, Distance = 1000)]
    public class InvFoundItemBar : DataBar
    {

        /// <summary>
        /// 定额框架
        /// </summary>
        public InvFoundFrameGrid FrameGridInvFound { get; set; }
        /// <summary>
        /// The cast gives null if the frame's CRUD is not a GridCRUD.
        /// </summary>
        private GridCRUD _CRUD => Frame.CRUD as GridCRUD;

        public override string Name
        {
            get => "定额明细";

            set => base.Name = value;
        }

        /// <summary>
        /// The create button becomes the add-resource action; lookup is by command property name.
        /// </summary>
        public InvFoundItemBar(IUnityContainer Container)
               : base(Container)
        {
            SearchTip = "请输入";

            GetBarItem("UICreateCommand").Content = "添加人材机";
        }
        /// <summary>
        /// FrameGridInvFound must be assigned before this runs, because the listener subscription
        /// below dereferences it immediately.
        /// </summary>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            UICreateCommand = new DelegateCommand(() =>
            {
                // Passing null opens the resource chooser in add mode; the replace command passes
                // the focused row instead.
                FrameGridInvFound.OpenChroseRcj(null);

            },()=> HasFond).ObservesProperty(() => HasFond);

            btn_ReplaceRCJ = new DelegateCommand(() =>
            {
                // Replace is enabled only when this bar's own grid has a focused row, which
                // becomes the row to replace.
                FrameGridInvFound.OpenChroseRcj(Frame.FocusedRow);

            },()=> HasFocusedRow).ObservesProperty(()=> HasFocusedRow);

            UIPastCommand = new DelegateCommand(() => {

                if (FrameGridInvFound.FocusedRow == null) return;
                // Paste uses the InvFound focused in the quota grid, not this grid's row, and
                // silently returns when none is focused.
                ZALRIZA.AppBase.DbCore.CopyPastManager.Past_InvFoundItem(Frame, FrameGridInvFound.FocusedRow.ItemValue<InvFound>());

            });

            // Focus in this grid drives HasFocusedRow and thus the replace command.
            Frame.SubscribeListeners<IItemViewModel>(()=>Frame.FocusedRow,item=> {

                RaisePropertyChanged("HasFocusedRow");
                
            });
            // Focus in the quota grid drives HasFond and thus the add command, so adding needs a
            // selected quota.
            FrameGridInvFound.SubscribeListeners<IItemViewModel>(() => FrameGridInvFound.FocusedRow, item => {

                RaisePropertyChanged("HasFond");
                
            });
        }

        /// <summary>
        /// These two flags track two different grids: this frame and the linked quota grid.
        /// </summary>
        public bool HasFocusedRow => Frame.FocusedRow != null;
		public bool HasFond => FrameGridInvFound.FocusedRow != null;

		/// <summary>
		///  替换人材机
		/// </summary>
		[ToolBar(0, Distance = 1000,DisplayName = "替换人材机", DisplayMode = BarItemDisplayMode.ContentAndGlyph,ODR =100.1)]
		public DelegateCommand btn_ReplaceRCJ { get; set; }
	}

    /// <summary>
    /// 清单目录框架的操作条
    /// </summary>
    [ToolBar(Operations.View|DetailToolBarAttribute.Group, Distance = 1000)]
    public class InvGroupBar : TreeToolBar
    {
        /// <summary>
        /// The cast yields null unless the frame is a FrameTreeInvGroup, so the commands below
        /// depend on that frame type.
        /// </summary>
        public FrameTreeInvGroup _Frame => Frame as FrameTreeInvGroup;


        /// <summary>
        /// This is null when nothing is focused or the focused value is not an InvDetail.
        /// </summary>
        private InvDetail FocusedRow => Frame.FocusedRow?.Value as InvDetail;
        private InvDetailCRUD _TreeNodeItemCRUD => Frame.CRUD as InvDetailCRUD;
        /// <summary>
        /// The type-setting commands call into this tree's CRUD, so it must be set before any of
        /// them runs.
        /// </summary>
        public FrameTreeInvDetail _InvDetailFrameTree { get; set; }

        public override string Name
        {
            get => "清单目录";

            set => base.Name = value;
        }

        public InvGroupBar(IUnityContainer Container)
               : base(Container)
        {
            // DicBarItemAttribute is keyed by command property name; the single-character labels
            // keep the tree toolbar narrow.
            DicBarItemAttribute["UICreateCommand"].Bar.Content = "建";
            DicBarItemAttribute["UIRemoveCommand"].Bar.Content = "删";
            DicBarItemAttribute["OrderUp"].Bar.Content = "上";
            DicBarItemAttribute["OrderDown"].Bar.Content = "下";
            GetBarItem("LiveUPCommand").Content = "升";
            GetBarItem("LiveDownCommand").Content = "降";

            // Move up and move down are attached to the right side of the bar.
            DicBarItemAttribute["OrderUp"].ToolBarAttribute.AttachWho = AttachType.Right;
            DicBarItemAttribute["OrderDown"].ToolBarAttribute.AttachWho = AttachType.Right;
            SearchTip = "请输入";
        }


        
        
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Passing null creates a top-level group; the child command passes the focused node as
            // parent.
            UICreateCommand = new DelegateCommand(() =>
            {
                _Frame.CreateGroupDialog(null);
                
            });

            // The predicate tests Frame.FocusedRow but observes FocusedRowNotNull, which the focus
            // listener raises on every focus change.
            CreateChildCommand = new DelegateCommand(() =>
            {
                _Frame.CreateGroupDialog(_Frame.FocusedNode);
                
            },()=> Frame.FocusedRow!=null).ObservesProperty(() => FocusedRowNotNull);
            
            OrderUp = new DelegateCommand(() => {

                // After the move the focus stays on the same node while its position changes.
                // Raising FocusedRowNotNull re-checks CanOdrUp and CanOdrDown; a node moved to the
                // top, for example, must disable move up.
                _TreeNodeItemCRUD.OrderUpByFrame(_Frame);
                RaisePropertyChanged("FocusedRowNotNull");

            },()=> Frame.FocusedRow!=null && _Frame.FocusedNode.CanOdrUp).ObservesProperty(()=>FocusedRowNotNull);
            
            OrderDown = new DelegateCommand(() =>
            {
                _TreeNodeItemCRUD.OrderDownByFrame(_Frame);
                RaisePropertyChanged("FocusedRowNotNull");

            }, () => Frame.FocusedRow != null && _Frame.FocusedNode.CanOdrDown).ObservesProperty(() => FocusedRowNotNull);
            
            // Removal is offered only below the first tree level, so nodes with NodeLevel 1 cannot
            // be deleted here.
            UIRemoveCommand = new DelegateCommand(() =>
            {
                // Every selected item is cast to RollbackItem; Cast throws InvalidCastException if
                // any item is of another type.
                _TreeNodeItemCRUD.Removes(Frame.SelectedItems.Cast<RollbackItem>().ToList(), true);
                
                
            },() => FocusedRowNotNull && _Frame.FocusedNode.NodeLevel>1)
           .ObservesProperty(() => FocusedRowNotNull);
            
            // Type changes are refused for rows flagged IsNotNullFetchFee and for rows already
            // typed 分部分项清单 or 措施清单; both predicates test the same conditions.
            Func<bool> canSetInvType = () => FocusedRowNotNull && !FocusedRow.IsNotNullFetchFee && FocusedRow.InvType != InvDetail.INVType.分部分项清单
                    &&FocusedRow.InvType != InvDetail.INVType.措施清单;

            Func<bool> canSetInvGcXm = () => FocusedRowNotNull && !FocusedRow.IsNotNullFetchFee && FocusedRow.InvType != InvDetail.INVType.分部分项清单
                    && FocusedRow.InvType != InvDetail.INVType.措施清单;

            // All five type commands call SetINVType with the command parameter, so the parameter
            // bound in the UI alone picks the resulting type.
            建筑工程 = new DelegateCommand<object>(o=> { _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode,o); },
                o=> canSetInvType()).ObservesProperty(() => FocusedRow);

            安装工程 = new DelegateCommand<object>(o=> { _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o); },
                o=> canSetInvType()).ObservesProperty(() => FocusedRow);

            普通工程 = new DelegateCommand<object>(o=> { _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o); },
                o=> canSetInvType()).ObservesProperty(() => FocusedRow);

            措施工程 = new DelegateCommand<object>(o=> { _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o); },
                o=> canSetInvType()).ObservesProperty(() => FocusedRow);

            其它工程 = new DelegateCommand<object>(o=> { _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o); },
                o=> canSetInvType()).ObservesProperty(() => FocusedRow);


            设置为清单分组 = new DelegateCommand<object>(o=>
            {
                _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o);
            }, o=> canSetInvGcXm()).ObservesProperty(() => FocusedRow);

            // Cancel is enabled only for 分部分项清单, the type that the set-group predicate excludes,
            // so for any one row the set and cancel commands are never enabled at the same time.
            取消分组 = new DelegateCommand<object>(o =>
            {
                _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o);
            }, o => FocusedRowNotNull && _Frame.FocusedValue.InvType == InvDetail.INVType.分部分项清单).ObservesProperty(() => FocusedRow);


            // This has no can-execute predicate, so merge is always enabled, even with no focused
            // node.
            当前分组合并至 = new DelegateCommand<object>(o => {

                _InvDetailFrameTree._CRUD.SetINVType(_Frame.FocusedNode, o);

            }).ObservesProperty(() => FocusedRow);


            // One focus listener refreshes both observed names: FocusedRowNotNull for the tree
            // commands and FocusedRow for the type and group commands.
            Frame.SubscribeListeners<ItemNode>(()=>Frame.FocusedRow, focus => {

                RaisePropertyChanged("FocusedRowNotNull");
                RaisePropertyChanged("FocusedRow");
                
            });
        }


        /// <summary>
        /// 创建分组
        /// </summary>
        [ToolBar(0, Distance = 1000, AttachWho = AttachType.Right, ODR = 100.5)]
        [Field(FieldControlType = FieldControlType.BarSubItem, DisplayName = "分组")]
        public DelegateCommand _subGroup { set; get; }

        /// <summary>
        /// 创建分组
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "设置为分组", AddSeparator = true, Parent = nameof(_subGroup), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 设置为清单分组 { set; get; }

        /// <summary>
        /// 创建分组
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "取消分组", AddSeparator = true, Parent = nameof(_subGroup), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 取消分组 { set; get; }

        /// <summary>
        /// 当前分组合并至
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "分组合并至...",Parent = nameof(_subGroup), Kind = PackIconMaterialKind.ContentCopy, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 当前分组合并至 { set; get; }

        /// <summary>
        /// 工程类型菜单
        /// </summary>
        [ToolBar(0, Distance = 1000, Parent = nameof(_subGroup), ODR = 100.5)]
        [Field(FieldControlType = FieldControlType.BarSubItem, DisplayName = "工程类型")]
        public DelegateCommand _subInvGroupType { set; get; }

        /// <summary>
        /// 建筑工程
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "工程类型：建筑工程", Parent = nameof(_subInvGroupType), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 建筑工程 { set; get; }

        /// <summary>
        /// 安装
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "工程类型：安装工程", Parent = nameof(_subInvGroupType), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 安装工程 { set; get; }

        /// <summary>
        /// Sharing Parent _subInvGroupType places this entry in the project-type submenu nested
        /// under the group menu.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "工程类型：措施工程", Parent = nameof(_subInvGroupType), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 措施工程 { set; get; }

        /// <summary>
        /// This is listed under the same project-type submenu; with no ODR given, its place follows
        /// the attribute defaults.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "工程类型：普通工程", Parent = nameof(_subInvGroupType), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 普通工程 { set; get; }

        /// <summary>
        /// This is the last entry of the project-type submenu and uses the same SetINVType path as
        /// its siblings.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "工程类型：其它工程", Parent = nameof(_subInvGroupType), DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand<object> 其它工程 { set; get; }
    }
    
    /// <summary>
    /// 清单导入文件操作条
    /// </summary>
    [ToolBar(Operations.InvImport, Distance = 1000)]
    public class InvImportToolBar : ViewModelToolBar
    {
        
        /// <summary>
        /// The fixed title ignores the setter's stored value.
        /// </summary>
        public override string Name
        {
            get => "清单导入";

            set => base.Name = value;
        }

        /// <summary>
        /// Unlike the data bars, this bar relabels no inherited buttons; it only sets the search
        /// hint.
        /// </summary>
        public InvImportToolBar(IUnityContainer Container)
               : base(Container)
        {
            SearchTip = "请输入";
        }
        
        /// <summary>
        /// None of these commands is assigned in this class; their public setters are the only way
        /// they receive an instance.
        /// </summary>
        [ToolBar(0, Distance = 1000,DisplayName = "打开Excel...")]
        public DelegateCommand bar_OpenFile { set; get; }



        /// <summary>
        /// This is shown with the label for pasting rows from the clipboard.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "从剪切板粘贴")]
        public DelegateCommand btn_PastbyClipbrd { set; get; }
		
        /// <summary>
        /// This is shown with the label for automatic column matching.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "自动识别对应列")]
        public DelegateCommand btn_AutoColumn { set; get; }
    }
    
    /// <summary>
    /// 清单套价页面菜单栏
    /// </summary>
    [ToolBar(UnitPriceGenerate.StepFive | DetailToolBarAttribute.InvDetailReference, Distance = 1000)]
    public class InvDetailReferenceToolBar : ViewModelToolBar
    {
        
        /// <summary>
        /// This title is the same one FindReferenceToolBar returns.
        /// </summary>
        public override string Name
        {
            get => "清单套价";

            set => base.Name = value;
        }

        /// <summary>
        /// Only the search hint is set; all commands come in through the public setters.
        /// </summary>
        public InvDetailReferenceToolBar(IUnityContainer Container)
               : base(Container)
        {
            SearchTip = "请输入";
        }
        
        /// <summary>
        /// AddSeparator opens a group before the automatic pricing action, and the tooltip points
        /// users to the help command.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "自动套价", Tip = "了解套价规则请点击「帮助」按钮", AddSeparator = true)]
        public DelegateCommand AutoReference { set; get; }

        /// <summary>
        /// The clear-all entry's tooltip states that all pricing information is cleared, so it acts
        /// on every row.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "取消所有套价", Tip = "点击后，将清空所有已套价信息")]
        public DelegateCommand ClearReferenceAll { set; get; }
        /// <summary>
        /// The clear entry's tooltip says it acts on the selected rows and supports multi-select.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "取消套价", Tip = "取消选中行的套价信息，支持多选")]
        public DelegateCommand ClearReference { set; get; }

        /// <summary>
        /// A second separator starts the expand and collapse group.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "展开所有", Kind = PackIconMaterialKind.ExpandAll, AddSeparator = true)]
        public DelegateCommand ExpandAll { set; get; }

        /// <summary>
        /// This pairs with ExpandAll for the tree view.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "折叠所有", Kind = PackIconMaterialKind.CollapseAll)]
        public DelegateCommand CollapseAllNodes { set; get; }

        /// <summary>
        /// This is the help entry the AutoReference tooltip refers to.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "帮助...",Kind = PackIconMaterialKind.Help)]
        public DelegateCommand Help { set; get; }

    }
    /// <summary>
    /// 清单套价查询菜单栏
    /// </summary>
    [ToolBar(Operations.FindReference, Distance = 1000)]
    public class FindReferenceToolBar : ViewModelToolBar
    {
        /// <summary>
        /// The getter returns the same title as InvDetailReferenceToolBar and ignores the stored
        /// value.
        /// </summary>
        public override string Name {
            get => "清单套价";
            set => base.Name = value;
        }

        /// <summary>
        /// Only the search hint is set here.
        /// </summary>
        public FindReferenceToolBar(IUnityContainer Container)
               : base(Container)
        {
            SearchTip = "请输入";
        }

        /// <summary>
        /// Select-all and invert-selection use only icons and labels; their commands come in
        /// through the setters.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "全选", Tip = "全选",Kind = PackIconMaterialKind.CheckCircle)]
        public DelegateCommand CheckAll { set; get; }

        /// <summary>
        /// The invert-selection entry is labelled 反选 even though its property is named UnCheckAll.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "反选", Tip = "反选", Kind = PackIconMaterialKind.CheckAll)]
        public DelegateCommand UnCheckAll { set; get; }

        /// <summary>
        /// A separator divides the selection actions from the two display filters.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "显示全部", Tip = "显示清单完整数据结构",AddSeparator =true, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand ShowAll { set; get; }

        /// <summary>
        /// According to its tooltip, this filter shows only the rows that can be priced.
        /// </summary>
        [ToolBar(0, Distance = 1000, DisplayName = "显示可套价项", Tip = "点击后，仅显示可被套价的清单项", DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand ShowReferenceAll { set; get; }
    }
}
