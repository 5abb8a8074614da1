using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// Filtered, sorted copy of a row collection: Refresh takes the rows of SourceCollection that pass Filter,
    /// orders them by the sort keys (first set = first key) and brings this list in line with removes, adds and moves.
    /// Sort keys and filters on the row's value are set through SetItemSort/SetItemFilter.
    /// </summary>
    public class SourceViewBase<T> : ObservableCollection<T>
    {
        private Predicate<object> _filter;
        private readonly List<(string Name, Func<T, object> Key, ListSortDirection Direction)> _sorts = new List<(string, Func<T, object>, ListSortDirection)>();

        public SourceViewBase(IEnumerable<T> collection)
        {
            SourceCollection = collection;
            SyncDataBuffer(collection);
            RefreshCore();
        }

        /// <summary>获取 视图所依据的全部行</summary>
        public IEnumerable<T> SourceCollection { get; }

        /// <summary>获取 视图本身</summary>
        public SourceCollection<T>.SourceView SourceView => this as SourceCollection<T>.SourceView;

        /// <summary>获取 推迟刷新中（DeferRefresh 未释放）</summary>
        public bool UseDeferRefresh { get; protected set; }

        /// <summary>获取/设置 行筛选；设置后刷新</summary>
        public Predicate<object> Filter
        {
            get => _filter;
            set { _filter = value; Refresh(); }
        }

        /// <summary>获取 通过筛选的行（未排序）</summary>
        public IEnumerable<T> SourceFilterCollection => SourceCollection.Where(m => _filter == null || _filter(m));

        /// <summary>行是否通过筛选</summary>
        protected bool Contions(T item) => _filter == null || _filter(item);

        /// <summary>
        /// Sets (or replaces, by name) a sort key and refreshes.
        /// </summary>
        public void SetSort(string name, Func<T, object> key, ListSortDirection direction)
        {
            var i = _sorts.FindIndex(m => m.Name == name);
            if (i >= 0)
                _sorts[i] = (name, key, direction);
            else
                _sorts.Add((name, key, direction));
            Refresh();
        }

        /// <summary>按已设的排序键排序</summary>
        protected virtual IEnumerable<T> Sorting(IEnumerable<T> items)
        {
            IOrderedEnumerable<T> ordered = null;
            foreach (var (_, key, direction) in _sorts)
            {
                var k = key;
                if (ordered == null)
                    ordered = direction == ListSortDirection.Ascending ? items.OrderBy(k, Comparer<object>.Default) : items.OrderByDescending(k, Comparer<object>.Default);
                else
                    ordered = direction == ListSortDirection.Ascending ? ordered.ThenBy(k, Comparer<object>.Default) : ordered.ThenByDescending(k, Comparer<object>.Default);
            }
            return (IEnumerable<T>)ordered ?? items;
        }

        /// <summary>
        /// Follows an observable source: every change refreshes the view, unless refresh is deferred.
        /// </summary>
        protected virtual void SyncDataBuffer(IEnumerable<T> collection)
        {
            if (collection is INotifyCollectionChanged notify)
                notify.CollectionChanged += (s, e) => Refresh();
        }

        /// <summary>
        /// Recomputes the rows from the source; does nothing while refresh is deferred.
        /// </summary>
        public virtual void Refresh()
        {
            if (UseDeferRefresh)
                return;
            RefreshCore();
        }

        /// <summary>
        /// The view's rows brought in line with the filtered, sorted source (also used to fill the view when it is made).
        /// </summary>
        protected void RefreshCore()
        {
            var buf = Sorting(SourceFilterCollection).ToList();
            var set = new HashSet<T>(buf);
            foreach (var old in this.Where(m => !set.Contains(m)).ToList())
                Remove(old);
            var view = new HashSet<T>(this);
            foreach (var add in buf.Where(m => !view.Contains(m)))
                Add(add);
            for (int i = 0; i < buf.Count; i++)
            {
                var at = IndexOf(buf[i]);
                if (at != i)
                    Move(at, i);
            }
        }

        /// <summary>
        /// Defers refreshing until the returned object is disposed, then refreshes once.
        /// </summary>
        public IDisposable DeferRefresh()
        {
            var outer = UseDeferRefresh;
            UseDeferRefresh = true;
            return new Deferral(() =>
            {
                UseDeferRefresh = outer;
                Refresh();
            });
        }

        private class Deferral : IDisposable
        {
            private Action _end;
            public Deferral(Action end) { _end = end; }
            public void Dispose()
            {
                _end?.Invoke();
                _end = null;
            }
        }
    }
}
