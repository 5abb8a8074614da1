/*
 * Collects every element of type T below a root by walking both the logical tree and the visual
 * tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace AlriVik.Infrastucture.Common
{
    /// <summary>
    /// 元素树查找
    /// </summary>
    public static class VisualTreeExtensions
    {
        /// <summary> 元素下（逻辑树与可视树）所有T类型的元素 </summary>
        public static List<T> GetElementsForType<T>(this DependencyObject root) where T : DependencyObject
        {
            var found = new List<T>();
            var seen = new HashSet<DependencyObject>();
            var stack = new Stack<DependencyObject>();
            // An explicit stack avoids deep recursion on large trees, and the seen set keeps an
            // element reached through both trees from being visited or added twice.
            stack.Push(root);
            while (stack.Count > 0)
            {
                var current = stack.Pop();
                if (current == null || !seen.Add(current)) continue;
                // The root itself is never included, even when it is a T; the result follows stack
                // order, not document order.
                if (current != root && current is T t) found.Add(t);
                foreach (var child in LogicalTreeHelper.GetChildren(current).OfType<DependencyObject>()) stack.Push(child);
                if (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
                {
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++) stack.Push(VisualTreeHelper.GetChild(current, i));
                }
            }
            return found;
        }
    }
}
