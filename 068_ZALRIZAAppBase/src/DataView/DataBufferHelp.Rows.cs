/*
 * Queries a data view's row buffer by data type. Rows pairs every buffered entry with its data: a
 * row view model with its Value, and any other entry with a null view model and itself as the
 * data. The other helpers filter these pairs by type and predicate. The single-result lookups
 * return the first match in buffer order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 行缓冲按数据类型取行与数据（行为 IItemViewModel 时取其 Value；否则行本身即数据，行视图模型为 null）
    /// </summary>
    public static partial class DataBufferHelp
    {
        private static IEnumerable<(IItemViewModel, object)> Rows(IDataCore dataview)
        {
            return dataview.DataBuffer.Select(m => m is IItemViewModel vm ? (vm, vm.Value) : ((IItemViewModel)null, m));
        }

        /// <summary>缓冲中类型为 T 的数据</summary>
        public static IEnumerable<T> ValueTo<T>(this IDataCore dataview)
        {
            return Rows(dataview).Select(m => m.Item2).OfType<T>();
        }

        /// <summary>缓冲中类型为 T 且满足条件的行与数据</summary>
        public static IEnumerable<(RollbackItem, T)> BufferTo<T>(this IDataCore dataview, Func<T, bool> predicate)
        {
            // The row is cast with as, so a bare data entry or a view model that is not a
            // RollbackItem comes back as null beside its data.
            return dataview.BufferToIItemViewModels<T>().Where(m => predicate(m.Item2)).Select(m => (m.Item1 as RollbackItem, m.Item2));
        }

        /// <summary>缓冲中行类型为 TRow、数据类型为 T 的行与数据</summary>
        public static IEnumerable<(TRow, T)> BufferTo<TRow, T>(this IDataCore dataview) where TRow : IItemViewModel
        {
            // Bare data entries never match, because their null row is not a TRow.
            return Rows(dataview).Where(m => m.Item1 is TRow && m.Item2 is T).Select(m => ((TRow)m.Item1, (T)m.Item2));
        }

        /// <summary>缓冲中类型为 T 的行与数据</summary>
        public static IEnumerable<(IItemViewModel, T)> BufferToIItemViewModels<T>(this IDataCore dataview)
        {
            return Rows(dataview).Where(m => m.Item2 is T).Select(m => (m.Item1, (T)m.Item2));
        }

        /// <summary>第一个满足条件的行与数据（没有时为 null）</summary>
        public static (IItemViewModel, T)? BufferToIItemViewModel<T>(this IDataCore dataview, Func<T, bool> predicate)
        {
            // Enumerates lazily and stops at the first match, so later rows are never tested.
            foreach (var m in dataview.BufferToIItemViewModels<T>())
                if (predicate(m.Item2)) return m;
            return null;
        }

        /// <summary>第一个满足条件的行与数据（没有时为 null）；数据类型取自数据视图</summary>
        public static (IItemViewModel, T)? BufferToIItemViewModel<T>(this TreeDataCore<T> dataview, Func<T, bool> predicate)
        {
            return BufferToIItemViewModel<T>((IDataCore)dataview, predicate);
        }

        /// <summary>找第一个类型为 T 且满足条件的行与数据</summary>
        public static bool TryBufferToIItemViewModel<T>(this IDataCore dataview, Func<T, bool> predicate, out (IItemViewModel, T) result)
        {
            var found = dataview.BufferToIItemViewModel<T>(predicate);
            // With no match the out value is a pair of a null row and default T.
            result = found ?? default;
            return found.HasValue;
        }

        /// <summary>找装有该数据的行（行类型为 TRow）</summary>
        public static bool TryFind<TRow>(this IDataCore dataview, object data, out TRow row) where TRow : class
        {
            // The row is first found by reference to the data and must then be a TRow; a row of
            // another type gives false.
            row = TryFind(dataview, data, out object found) ? found as TRow : null;
            return row != null;
        }
    }
}
