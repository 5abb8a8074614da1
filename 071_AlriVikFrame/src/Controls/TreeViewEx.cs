/*
 * DevExpress tree list view with the same extensions as TableViewEx: cell edits raise update or
 * add events, the dialog edit form opens for a new or existing node, rows matching the filter are
 * cached, and cell editor mouse events are relayed. Unlike the table view, its edit events carry
 * the focused node rather than the current row object, a new entry is added as a node, and
 * IteratorNodes walks the node tree with a TreeListNodeIterator, calling an action at each node.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.EditForm;
using System;
using System.Collections.Generic;
using System.Windows;
using AlriVik.Frame.Controls.GridTable;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Utility;

namespace AlriVik.Frame.Controls
{
    public class TreeViewEx : TreeListView, IGridView
    {
        /// <summary>
        /// 添加和修改记录的埋点事件
        /// </summary>
        public event EventHandler<object> UpdateRowEvent;

        /// <summary>
        /// 新增行埋点事件
        /// </summary>
        public event EventHandler<object> AddNewRowEvent;

        public event EventHandler CellMouseDownEvent;
        public event EventHandler CellMouseUpEvent;
        public event EventHandler CellMouseLeaveEvent;
        public event EventHandler CellMouseEnterEvent;

        /// <summary>
        /// Keyed by data source row index with the row object as the value; the same instance is
        /// cleared and refilled on every filter update.
        /// </summary>
        private Dictionary<int, object> _searchResults = new Dictionary<int, object>();

        /// <summary>
        /// 重写编辑窗口，实现修改后触发的事件
        /// </summary>
        /// <returns></returns>
        protected override IEditFormOwner CreateEditFormOwner()
        {
            return new EditFormOwnerEx(this);
        }
        public TreeViewEx()
        {
            // Class handlers route cell editor mouse events into RegisterMouseEvent below.
            ITableViewExtension.RegisterClassHandler(this);
            this.CellValueChanged += (s, e) =>
             {
                 // Changes without a node are ignored. Otherwise non-negative handles count as
                 // updates and negative ones as additions, and the focused node is passed as the
                 // argument.
                 if (e.Node == null)
                     return;
                 if (e.Node.RowHandle >= 0)
                 {
                     UpdateRowEvent?.Invoke(this, this.FocusedNode);
                 }
                 else
                 {
                     AddNewRowEvent?.Invoke(this, this.FocusedNode);
                 }
             };
        }

        /// <summary>
        /// 用于添加行时，向对话框传递参数，判断是新增还是编辑
        /// </summary>
        public bool IsAddNewRow { get; private set; }
        public void ShowDialogEditForm(bool isAddNewRow = false)
        {
            // The flag stays set until the next call; closing the form does not reset it.
            IsAddNewRow = isAddNewRow;
            if (isAddNewRow)
            {
                // A new node is added before the form opens, so the deferred form edits that node.
                this.AddNewNode();
            }
            // The form opens later, when the dispatcher is idle, so this method returns before the
            // form is visible.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                base.ShowDialogEditForm();//第一次点击添加数据时不会显示弹框，解决方式，使用线程空闲时执行
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        public void RegisterMouseEvent(object sender, RoutedEventArgs e)
        {
            // Dispatches on the routed event's name, which matches the UIElement event names; the
            // sender is the cell editor, and other events are ignored.
            switch (e.RoutedEvent.Name)
            {
                case "MouseUp":
                case "MouseDown":
                    {
                        if (e.RoutedEvent.Name == "MouseDown")
                        {
                            CellMouseDownEvent?.Invoke(sender, e);
                        }
                        else
                        {
                            CellMouseUpEvent?.Invoke(sender, e);
                        }
                    }
                    break;
                case "MouseEnter":
                case "MouseLeave":
                    {
                        if (e.RoutedEvent.Name == "MouseEnter")
                        {
                            CellMouseEnterEvent?.Invoke(sender, e);
                        }
                        else
                        {
                            CellMouseLeaveEvent?.Invoke(sender, e);
                        }
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 缓存搜索到的结果
        /// </summary>
        public Dictionary<int, object> SearchResults
        {
            get
            {
                return this._searchResults;
            }
        }

        /// <summary>
        /// 重写过滤器更新事件，复制筛选结果
        /// </summary>
        protected override void UpdateFilterGrid()
        {
            // The base update runs first so that the predicate reflects the new filter; the cache
            // is cleared even when no predicate follows.
            base.UpdateFilterGrid();
            SearchResults.Clear();
            var predicate = this.CreateFilterFitPredicate();
            // With no predicate the cache stays empty rather than listing every row.
            if (predicate == null)
            {
                return;
            }
            // Keys are data source row indices, not node positions in the tree or on screen; for
            // example, rows 0 and 4 passing give keys 0 and 4.
            for (int i = 0; i < this.DataProviderBase.DataRowCount; i++)
            {
                if (predicate(i))
                {
                    SearchResults.Add(i, this.DataProviderBase.GetRowValue(i));
                }
            }
        }

        /// <summary>
        /// 更新过滤器并获取结果
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, object> DoUpdateFilterGrid()
        {
            UpdateFilterGrid();
            return this.SearchResults;
        }

        public void IteratorNodes(Action<TreeListNodeIterator> action, bool visibleOnly = true)
        {
            // The walk runs inside DispatcherUtil.Invoke; with visibleOnly left at its default of
            // true, the iterator yields only visible nodes.
            DispatcherUtil.Invoke(() =>
            {
                TreeListNodeIterator it = new TreeListNodeIterator(this.Nodes, visibleOnly);
                while (it.MoveNext())
                {
                    // The action receives the iterator itself, so it reads the current node from
                    // it; a null action just walks the tree.
                    action?.Invoke(it);
                }

            });


        }

    }
}
