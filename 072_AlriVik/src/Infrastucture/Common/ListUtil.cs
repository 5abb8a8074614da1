/*
 * Helpers for moving items between untyped and typed collections: adding a sequence one by one,
 * converting every element with Convert.ChangeType, building a List whose item type is known only
 * at runtime, and finding a list's element type. ConvertToList with a Type argument reaches the
 * generic ConvertToList<T> by reflection so a runtime Type can drive it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlriVik.Infrastucture.Common
{
    public static class ListUtil
    {
        /// <summary>
        /// 将元素逐个加入集合
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        public static IEnumerable<T> ConvertTo<T>(this IEnumerable items)
        {
            // Each item must be convertible with Convert.ChangeType; the conversion is deferred,
            // so a bad item throws only when the result is enumerated.
            return items.Cast<object>().Select(x => (T)Convert.ChangeType(x, typeof(T)));

        }

        public static List<T> ConvertToList<T>(this IEnumerable items)
        {
            return items.ConvertTo<T>().ToList();

        }

        public static IList ConvertToList(this IEnumerable items, Type targetType)
        {
            // Asking for a single IEnumerable parameter selects the generic one-argument overload
            // rather than this two-argument one.
            var methodInfo = typeof(ListUtil).GetMethod(nameof(ListUtil.ConvertToList), new[] { typeof(IEnumerable) })
                                             .MakeGenericMethod(targetType);
            return (IList)methodInfo.Invoke(null, new object[] { items });
        }

        public static IList ConvertList(Type newItemType, IEnumerable source)
        {
            var listType = typeof(List<>).MakeGenericType(newItemType);
            var newList = (IList)Activator.CreateInstance(listType);
            foreach (var item in source)
            {
                // Items are added unconverted, so IList.Add throws ArgumentException for an item
                // that is not a newItemType.
                newList.Add(item);
            }
            return newList;
        }

        public static object ConvertList(IQueryable<object> value, Type type)
        {
            // type must be a constructed generic such as List<int>; for a non-generic type First
            // throws.
            Type containedType = type.GenericTypeArguments.First();

            return value.Select(item => Convert.ChangeType(item, containedType))
                .ToList();
        }
        /// <summary>
        /// 获取list的泛型类型
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static Type ListOfWhat(dynamic list)
        {
            // The dynamic argument binds the call at runtime, so T is inferred from the IList<T>
            // the actual list implements; a value implementing none fails at binding.
            return ListOfWhat2(list);
        }

        private static Type ListOfWhat2<T>(IList<T> list)
        {
            return typeof(T);
        }
    }
}
