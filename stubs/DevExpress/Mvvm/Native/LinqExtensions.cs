// Stand-in for the DevExpress type DevExpress.Mvvm.Native.LinqExtensions (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.Native {
    using System.Linq;
    /// <summary>Sequence helpers.</summary>
    public static class LinqExtensions {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
            foreach(var item in source.ToList()) action(item);
        }
        public static IEnumerable<T> Yield<T>(this T item) { yield return item; }
        public static T[] YieldToArray<T>(this T item) { return new[] { item }; }
        /// <summary>The items and, depth first after each, all their descendants.</summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> getItems) {
            foreach(var item in source) {
                yield return item;
                var children = getItems(item);
                if(children == null) continue;
                foreach(var child in Flatten(children, getItems)) yield return child;
            }
        }
        public static bool ReturnSuccess<T>(this T value) where T : class { return value != null; }
        public static IEnumerable<T> YieldIfNotNull<T>(this T item) where T : class {
            if(item != null) yield return item;
        }
    }
}
