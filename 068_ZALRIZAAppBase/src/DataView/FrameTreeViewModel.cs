/*
 * Supplies two generic DevExpress view models over a DbDataCore's DataBuffer: a tree and a flat
 * table. It also adds an extension that puts toolbar items into the cell context menu. Each model
 * builds its grid in ComponentInit from T's field info and template, unless a GridControl already
 * exists, then lays out its content and selects whole rows. DataSource is built on first read, so
 * DataView must already be set, which both constructors do. Focused and selected values cast the
 * stored row values to T.
 */
using DevExpress.Xpf.Grid;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using static AlriVik.Frame.Common.CreateGridExtension;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Component;
using AlriVik.Frame.Controls;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// Tree list over rows of T, with parent and child links taken from their ID and PID fields.
    /// </summary>
    public class FrameTreeViewModel<T> : FrameViewCore
    {
        /// <summary>
        /// 获取/设置 当前数据模型的数据
        /// </summary>
        public override SourceCollection<object>.SourceView DataSource
        {
            // Created once and cached in _DataSource, so a later change to DataView does not
            // rebuild it.
            get { return _DataSource ?? (_DataSource = new SourceTreeView<object>(DataView.DataBuffer, this)); }
        }

        /// <summary>
        /// 获取 树形图插件
        /// </summary>
        public AlriVik.Frame.Controls.TreeViewEx TreeViewEx { get { return GridControl.View as TreeViewEx; } }

        /// <summary>
        /// 获取 最近点击的节点
        /// </summary>
        public ItemNode FocusedNode { get { return (ItemNode)this.FocusedRow; } }

        /// <summary>
        /// 获取 最近点击的值
        /// </summary>
        public T FocusedValue { get { return FocusedRow is null ? default(T) : (T)this.FocusedRow.Value; } }

        /// <summary>
        /// 获取最近点击的数据,同时提供值
        /// </summary>
        public (RollbackItem, T) FocusedTuble { get { return (FocusedRow, FocusedRow is null ? default(T) : (T)this.FocusedRow.Value); } }

        /// <summary>
        /// 获取 选中的项集合
        /// </summary>
        public IEnumerable<(RollbackItem row, T value)> SelectedItemTuble => this.SelectedItemTuble<T>();

        /// <summary>
        /// The TreeCRUD component is looked up again on every access.
        /// </summary>
        public override CRUDBase CRUD => IDataViewComponentEx.GetComponent<TreeCRUD>(this);



        /// <summary>
        /// 获取 选中的项
        /// </summary>
        public IEnumerable<T> SelectedItemValues => this.SelectedItemTuble.Select(f => f.value);

        public FrameTreeViewModel(DbDataCore dataView) : base(dataView)
        {
            DataView = dataView;
        }

        /// <summary>
        /// 组件初始化
        /// </summary>
        /// <param name="args"></param>
        public override void ComponentInit(params object[] args)
        {
            var dataView = DataView;

            // A grid assigned before initialization is kept; when T has no registered template,
            // null is passed as the grid template.
            GridControl = GridControl ?? CreateGridExtension.CreateGrid<GridControlBase>(Container, ModelField.GetFieldInfo(typeof(T)), ModelTemplate.GetTemplate(typeof(T))?.Grid, null);

            ContentLayout(this);

            // The settings below require CreateGrid to have produced a TreeViewEx view.
            var tv = GridControl.View as TreeViewEx;
            tv.AutoExpandAllNodes = true;
            // Nodes nest by matching each row's PID to another row's ID.
            tv.KeyFieldName = "ID";
            tv.ParentFieldName = "PID";
            tv.SearchPanelHighlightResults = true;
            // EntireBranch keeps the ancestors and descendants of matching nodes visible, and
            // ExpandNodesOnFiltering opens them while a filter or search is applied.
            tv.FilterMode = TreeListFilterMode.EntireBranch;
            tv.ExpandNodesOnFiltering = true;

            // Whole-row multi-selection is what SelectedItemTuble and SelectedItemValues read
            // from.
            SelectionMode = MultiSelectMode.Row;
        }
    }

    /// <summary>
    /// Flat table counterpart of the tree model: it builds its DataSource over the same DataBuffer
    /// but uses GridCRUD and no tree settings.
    /// </summary>
    public class FrameGridViewModel<T> : FrameViewCore
    {
        /// <summary>
        /// The as cast yields null when the grid's view is not a TableViewEx.
        /// </summary>
        public TableViewEx TableViewEx => GridControl.View as TableViewEx;

        /// <summary>
        /// 获取/设置 当前数据模型的数据
        /// </summary>
        public override SourceCollection<object>.SourceView DataSource
        {
            get { return _DataSource ?? (_DataSource = new SourceGridView<object>(DataView.DataBuffer, this)); }
        }

        /// <summary>
        /// 获取 最近点击的值
        /// </summary>
        public T FocusedValue { get { return FocusedRow is null ? default(T) : (T)this.FocusedRow.Value; } }

        /// <summary>
        /// 获取最近点击的数据,同时提供值
        /// </summary>
        public (RollbackItem, T) FocusedTuble { get { return (FocusedRow, FocusedRow is null ? default(T) : (T)this.FocusedRow.Value); } }

        /// <summary>
        /// 获取 选中的项集合
        /// </summary>
        public IEnumerable<(RollbackItem row, T value)> SelectedItemTuble => this.SelectedItemTuble<T>();

        public override CRUDBase CRUD => IDataViewComponentEx.GetComponent<GridCRUD>(this);

        /// <summary>
        /// 获取 选中的项
        /// </summary>
        public IEnumerable<T> SelectedItemValues => this.SelectedItemTuble.Select(f => f.value);

        public FrameGridViewModel(DbDataCore dataView) : base(dataView)
        {
            DataView = dataView;
        }

        /// <summary>
        /// 组件初始化
        /// </summary>
        /// <param name="args"></param>
        public override void ComponentInit(params object[] args)
        {
            _indicatorMessage = "无 数 据";

            var dataView = DataView;

            GridControl = GridControl ?? CreateGridExtension.CreateGrid<GridControlBase>(Container, ModelField.GetFieldInfo(typeof(T)), ModelTemplate.GetTemplate(typeof(T))?.Grid, null);

            ContentLayout(this);

            SelectionMode = MultiSelectMode.Row;
        }

        /// <summary>
        /// Overridden with an empty body, so a _Load call on this grid neither runs the load
        /// function nor shows a wait box.
        /// </summary>
        protected override void _Load(System.Func<IEnumerable> load, bool showWaitBox = false)
        {
        }
    }

    public static class FrameViewCoreExpress
    {
        /// <summary>
        /// 使用右键功能
        /// </summary>
        /// <param name="ViewTree"></param>
        public static void UseMouseRightMenu(this FrameViewCore ViewTree)
        {

            // Each call adds another handler, so calling this twice on one view adds the toolbar
            // items twice.
            ViewTree.GridControl.View.ShowGridMenu += (s, e) =>
            {
                // Only row-cell menus are extended; header and other menus are left as they are.
                if (e.MenuType != DevExpress.Xpf.Grid.GridMenuType.RowCell)
                    return;
                var barmanage = e.MenuInfo as DevExpress.Xpf.Grid.GridCellMenuInfo;

                // The items attached to the view model's toolbar are read again and added each
                // time the menu opens.
                var arr = ToolBarDeploy.GetAttachItem(ViewTree.ToolBar);
                e.Customizations.AddRange(arr);
            };
        }
    }
}
