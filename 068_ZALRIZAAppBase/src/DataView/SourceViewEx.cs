using System;
using System.ComponentModel;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// Filter and sort keys of a row view, given on the rows' data (rows are IItemViewModel wrappers).
    /// </summary>
    public static class SourceViewEx
    {
        /// <summary>只显示数据满足条件的行</summary>
        public static void SetItemFilter<T>(this SourceViewBase<object> view, Func<T, bool> filter)
        {
            view.Filter = row => ItemValue(row) is T value && filter(value);
        }

        /// <summary>按数据的键排序（同名的排序键被替换）</summary>
        public static void SetItemSort<T>(this SourceViewBase<object> view, Func<T, object> key, string name = null, ListSortDirection direction = ListSortDirection.Ascending)
        {
            // Without a name the key is named after the row type, so setting it again replaces it.
            view.SetSort(name ?? typeof(T).FullName, row => ItemValue(row) is T value ? key(value) : null, direction);
        }

        private static object ItemValue(object row) => row is IItemViewModel item ? item.Value : row;
    }
}
