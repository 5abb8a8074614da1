/*
 * Keeps a GridViewModel's DataSource in step with create, update and remove notifications for T.
 * BindCrudListening subscribes through CrudListening and sends each notification to a delegate
 * given by the caller or, when none is given, to the matching virtual handler. Each change sits
 * between BeginDataUpdate and EndDataUpdate. An Updated notification for a row not in the grid is
 * handled as a create, so a row can appear once it passes the filter. Rows that implement IIdPid
 * are kept in ascending ODR order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Notify;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel.GridViewModel;
using AlriVik.Infrastucture.Interface;

namespace ZALRIZA.AppBase.FrameCore
{
    /// <summary>
    /// 模型增删改于Grid控件组合时 控制
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ViewModelCrudListening<T> where T : IModel, new()
    {
        /// <summary>
        /// A non-null delegate replaces the matching virtual handler completely. A null delegate
        /// means OnCreate, OnUpdated or OnRemoved is used.
        /// </summary>
        private Action<CrudNotifyData> create;
        private Action<CrudNotifyData> update;
        private Action<CrudNotifyData> remove;

        public ViewModelCrudListening(Action<CrudNotifyData> create = null
            , Action<CrudNotifyData> update = null
            , Action<CrudNotifyData> remove = null)
        {
            this.create = create;
            this.update = update;
            this.remove = remove;

        }

        public virtual void BindCrudListening(GridViewModel<T> vm)
        {
            vm.CrudListening<T>(notify =>
            {
                // Notifications that arrive before the grid has a data source are dropped.
                if (vm.DataSource == null) return;
                // Bracketing the change lets the grid refresh once instead of after every insert
                // or remove.
                vm.GridControl.BeginDataUpdate();

                switch (notify.Operation)
                {
                    case Operation.Created:
                        if (create != null) create(notify);
                        else OnCreate(vm, notify);
                        break;
                    case Operation.Removed:
                        if (remove != null) remove(notify);
                        else OnRemoved(vm, notify);
                        break;
                    case Operation.Updated:
                        // Contains uses the collection's equality for T to decide whether this is
                        // an edit of a shown row or a new row for this grid.
                        if (vm.DataSource.Contains((T)notify.Data))
                        {
                            if (update != null) update(notify);
                            else OnUpdated(vm, notify);
                        }else
                        {
                            if (create != null) create(notify);
                            else OnCreate(vm, notify);
                        }
                        break;
                }

                vm.GridControl.EndDataUpdate();
            });
        }

        /// <summary>
        /// Accepts Updated as well as Created because BindCrudListening sends updates for rows the
        /// grid lacks here. Rows that fail IFilter.IsTrue are ignored. An added IIdPid row is
        /// re-sorted into ODR order before it is selected and focused.
        /// </summary>
        public virtual void OnCreate(GridViewModel<T> vm, CrudNotifyData notify)
        {
            if (notify.Operation == Operation.Created || notify.Operation == Operation.Updated)
            {
                if (notify.Data is IIdPid)
                {
                    if (vm.DataService.IFilter.IsTrue((T)notify.Data))
                    {
                        vm.DataSource.Add((T)notify.Data);
                        vm.DataSource.SortObservable(m => (m as IIdPid).ODR);
                        vm.SetSelectedFocusedRow((T)notify.Data);
                    }
                }else if (vm.DataService.IFilter.IsTrue((T)notify.Data))
                {
                    vm.DataSource?.Add((T)notify.Data);
                    vm.SetSelectedFocusedRow((T)notify.Data);
                }

            }
        }

        /// <summary>
        /// Only Removed is handled. For IIdPid rows the list is sorted by ODR again after the
        /// removal.
        /// </summary>
        public virtual void OnRemoved(GridViewModel<T> vm, CrudNotifyData notify)
        {
            switch (notify.Operation)
            {
                case Operation.Removed://删除记录
                    if (notify.Data is IIdPid)
                    {
                        vm.DataSource?.Remove((T)notify.Data);
                        vm.DataSource.SortObservable(m => (m as IIdPid).ODR);

                    }else
                        vm.DataSource?.Remove((T)notify.Data);
                    break;

            }
        }

        /// <summary>
        /// 节点修改 调整所以未刷新，排序依然放在序号数字上
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="notify"></param>
        public virtual void  OnUpdated(GridViewModel<T> vm, CrudNotifyData notify)
        {
            // Only Updated notifications for rows already in the grid change anything.
            switch (notify.Operation)
            {
                 case Operation.Updated://某个字段调整时检验改字段是否有效
                    if (vm.DataSource.Contains((T)notify.Data))
                    {
                        if (notify.Data is IIdPid)
                        {
                            //排序
                            var ds = vm.DataSource;
                            var sort = ds.Cast<IIdPid>().ToList();
                            // Orders by ascending ODR through subtraction, for example ODR 5
                            // against 2 gives 3, so 2 comes first.
                            sort.Sort((aa, bb) => aa.ODR - bb.ODR);

                            // A row is misplaced when its grid index differs from its index in the
                            // sorted copy. Grid ODRs [1,3,2] sort to [1,2,3], so the rows with ODR
                            // 3 and 2 move. Row 3 goes from index 1 to index 2, giving [1,2,3],
                            // and row 2 is then removed and put back at index 1.
                            var misplaced = ds.Where(row => ds.IndexOf(row) != sort.IndexOf((IIdPid)row)).ToList();
                            foreach (var item in misplaced)
                            {
                                // The position is looked up again on each pass because earlier
                                // moves shift the indexes.
                                var i = vm.IndexOf(item);
                                vm.DataSource.RemoveAt(i);
                                vm.DataSource.Insert(sort.IndexOf((IIdPid)item), item);
                            }
                        }
                        else
                            vm.DataSource[vm.IndexOf((T)notify.Data)] = (T)notify.Data;
                    }
                    break;




            }
        }


    }
}
