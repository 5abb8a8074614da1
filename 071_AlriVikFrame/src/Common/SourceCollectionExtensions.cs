/*
 * Builds a filtered, sorted view over any sequence of rows; the view follows the sequence when the
 * sequence raises collection-change events.
 */
using System.Collections.Generic;

namespace AlriVik.Frame.Common
{
    public static class SourceCollectionExtensions
    {
        /// <summary>
        /// 创建行集合的视图
        /// </summary>
        public static SourceCollection<T>.SourceView CreateView<T>(this IEnumerable<T> collection) => new SourceCollection<T>.SourceView(collection);
    }
}
