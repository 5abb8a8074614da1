/*
 * An observable collection of rows with a nested view type. SourceView only passes its rows on to
 * SourceViewBase, which filters and sorts them; Create returns an empty collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 数据视图的行集合
    /// </summary>
    public class SourceCollection<T> : ObservableCollection<T>
    {
        public static SourceCollection<T> Create() => new SourceCollection<T>();

        /// <summary>
        /// 行集合的筛选、排序视图（网格绑定的集合）
        /// </summary>
        public class SourceView : SourceViewBase<T>
        {
            public SourceView(IEnumerable<T> collection) : base(collection)
            {
            }
        }
    }
}
