using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture;
using Prism.Commands;
using ZALRIZA.Undo;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// Create/update/remove of a frame's rows, plugged into the frame through UseComponent. Every change is recorded on
    /// the data view's ActionManager (so it can be undone) and reaches the buffer through the data view's CRUD notices.
    /// </summary>
    public abstract class CRUDBase : DataViewComponent
    {
        /// <summary>获取 框架的数据视图</summary>
        public DbDataCore DataView => Frame.DataView;

        /// <summary>获取 框架的工具条（同一框架的 DataBar 组件）</summary>
        public DataBar DataBar => GetComponent<DataBar>();

        /// <summary>
        /// Keeps the frame's parts (the frame, its data view and the other components) for GetComponent, and gives the
        /// frame's toolbar (a DataBar) the commands of create (a new row), delete (the selected rows), copy (the selected
        /// rows), undo and redo (of the data view's changes); a bar's own ComponentInit, which runs after, may set its own.
        /// </summary>
        public override void ComponentInit(params object[] args)
        {
            _args = args;
            var bar = DataBar;
            if (bar == null)
                return;
            bar.UICreateCommand = new DelegateCommand(() => CreateFromBar());
            bar.UIRemoveCommand = new DelegateCommand(() => Remove());
            bar.UICopyCommand = new DelegateCommand(Copy);
            // The ActionManager is read when the command runs: a detail frame is given its master's after this (机械明细,
            // 中间单价定额明细, 配合比明细), and undo and redo do nothing while there is nothing to undo or redo.
            bar.UIUndoCommand = new DelegateCommand(() => { DataView.Am.Undo(); Frame.DataSource.Refresh(); });
            bar.UIRedoCommand = new DelegateCommand(() => { DataView.Am.Redo(); Frame.DataSource.Refresh(); });
        }

        /// <summary>新行（该框架的类型）</summary>
        protected abstract RollbackItem NewItem();

        /// <summary>把数据包装成行</summary>
        protected RollbackItem ModalToIitem(object modal) => DataView.CreateItem(modal) as RollbackItem;

        /// <summary>
        /// Creates a row (the given row or data, else a new row), refreshes the view and focuses it.
        /// </summary>
        public virtual void Create(object value = null)
        {
            var item = _Create(value);
            Frame.DataSource.Refresh();
            Frame.SetFocused(item);
        }

        /// <summary>工具条的新建：一条新行</summary>
        protected virtual void CreateFromBar() => Create();

        protected virtual RollbackItem _Create(object value = null)
        {
            var item = value as RollbackItem ?? (value == null ? NewItem() : ModalToIitem(value));
            DataView.CreateAction(item);
            return item;
        }

        /// <summary>
        /// Creates the rows as one undo step.
        /// </summary>
        public virtual void Creates(IList<RollbackItem> values)
        {
            using (Transaction.Create(DataView.Am, false))
            {
                foreach (var item in values)
                    _Create(item);
            }
            if (values.Count > 0)
                Frame.DataSource.Refresh();
        }

        /// <summary>保存行的修改</summary>
        public virtual void Update(RollbackItem value)
        {
            DataView.UpdateAction(value);
            Frame.Refresh();
        }

        /// <summary>保存多行的修改（一步撤销）</summary>
        public virtual void Updates(IList<RollbackItem> values)
        {
            using (Transaction.Create(DataView.Am, false))
            {
                foreach (var item in values)
                    DataView.UpdateAction(item);
            }
            Frame.Refresh();
        }

        /// <summary>是否允许删除该行</summary>
        public virtual bool CanDelete(object item) => true;

        /// <summary>
        /// Removes one row; -1 when refused or not confirmed, else the number removed.
        /// </summary>
        public virtual int Remove(RollbackItem value, bool showConfirm = true, bool useCanDelete = true)
        {
            if (value == null)
                return 0;
            if (useCanDelete && !CanDelete(value))
                return -1;
            if (showConfirm && Messagebox.MessageShow("确定要删除么？", MessageBoxImage.Question) != MessageBoxResult.Yes)
                return -1;
            DataView.RemoveAction(value);
            Frame.DataSource.Refresh();
            return 1;
        }

        /// <summary>
        /// Removes the rows that may be deleted as one undo step; -1 when not confirmed, else the number removed.
        /// </summary>
        public virtual int Removes(IList<RollbackItem> values, bool showConfirm = true)
        {
            var items = values.Where(m => m != null && CanDelete(m)).ToList();
            if (items.Count == 0)
                return 0;
            if (showConfirm && Messagebox.MessageShow($"确定要删除{items.Count}条数据么？", MessageBoxImage.Question) != MessageBoxResult.Yes)
                return -1;
            using (Transaction.Create(DataView.Am, false))
            {
                foreach (var item in items)
                    DataView.RemoveAction(item);
            }
            Frame.DataSource.Refresh();
            return items.Count;
        }

        /// <summary>删除选中的行</summary>
        protected virtual int Remove() => Removes(Frame.SelectedItems.Cast<RollbackItem>().ToList());

        /// <summary>
        /// Copies the selected rows, each with its child rows from the cache, into the copy store (MMF) that the pastes
        /// (CopyPastManager.Past_*) read.
        /// </summary>
        public void Copy() => MMF.Push(DataView.dbCache.ItemsWidthChildren(Frame.SelectedItems.Cast<RollbackItem>().Select(m => m.Value)), false);
    }
}
