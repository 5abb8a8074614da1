/*
 * DevExpress table view that reports cell edits as update or add events, opens the dialog edit
 * form for new or existing rows, caches the rows that match the active filter, and relays cell
 * editor mouse events as its own events. The constructor registers class handlers so that
 * RegisterMouseEvent receives cell mouse events, and CreateEditFormOwner installs EditFormOwnerEx.
 * UpdateFilterGrid refills SearchResults each time the grid refilters, and DoUpdateFilterGrid
 * forces that refill and returns the same dictionary instance.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.EditForm;
using System;
using System.Collections.Generic;
using System.Windows;
using AlriVik.Frame.Controls.GridTable;

namespace AlriVik.Frame.Controls
{
    public class TableViewEx : TableView, IGridView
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
        /// Keyed by data source row index, with the row object as the value; one instance is
        /// cleared and reused, so callers holding it see later refills.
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
        public TableViewEx()
        {
            // Class handlers route cell editor mouse events into RegisterMouseEvent below.
            ITableViewExtension.RegisterClassHandler(this);
            this.CellValueChanged += (s, e) =>
             {
                 // Non-negative handles are existing data rows; negative ones, such as the new
                 // item row, are reported as additions. Both events pass the grid's current item,
                 // not the edited cell value.
                 if (e.RowHandle >= 0)
                 {
                     UpdateRowEvent?.Invoke(this, this.Grid.CurrentItem);
                 }
                 else
                 {
                     AddNewRowEvent?.Invoke(this, this.Grid.CurrentItem);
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
                this.AddNewRow();
            }
            // Because the form opens later on the dispatcher, this method returns before the form
            // is visible.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                base.ShowDialogEditForm();//第一次点击添加数据时不会显示弹框，解决方式，使用线程空闲时执行
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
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
            // is then cleared even when no filter applies.
            base.UpdateFilterGrid();
            SearchResults.Clear();
            var predicate = this.CreateFilterFitPredicate();
            // With no predicate the cache stays empty rather than listing every row.
            if (predicate == null)
            {
                return;
            }
            // Example: with 5 rows where rows 1 and 3 pass the filter, the cache holds keys 1 and
            // 3 with their row objects.
            for (int i = 0; i < this.DataProviderBase.DataRowCount; i++)
            {
                if (predicate(i))
                {
                    SearchResults.Add(i, this.DataProviderBase.GetRowValue(i));
                }
            }
        }

        public void RegisterMouseEvent(object sender, RoutedEventArgs e)
        {
            // Dispatches on the routed event's name, which matches the UIElement event names; the
            // sender is the cell editor and is passed on unchanged, and other events are ignored.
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
    }
}
