/*
 * Converts sequences to ObservableCollection and reorders a collection in place by a key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AlriVik.Frame.Common
{
    public static class ToObservableExtension
    {
        /// <summary>
        /// 集合转ObservableCollection
        /// </summary>
        public static ObservableCollection<T> ToObservable<T>(this IEnumerable<T> en)
        {
            // An existing ObservableCollection is returned as is, so later changes reach the
            // caller's instance; null gives an empty collection.
            if (en is ObservableCollection<T> obv)
                return obv;
            else if (en != null)
                return new ObservableCollection<T>(en);
            else
                return new ObservableCollection<T>();
        }

        /// <summary>
        /// List<T> 转 ObservableCollection<T>
        /// </summary>
        public static ObservableCollection<T> ToObservable<T>(this List<T> list)
        { 
            // A List argument binds to this overload and is always copied; the list must not be
            // null.
            return new ObservableCollection<T>(list);
        }

        /// <summary>
        /// 按照指定key排序
        /// </summary>
        public static Collection<TSource> SortObservable<TSource, TKey>(this Collection<TSource> observableCollection, Func<TSource, TKey> keySelector)
        {
            // The sorted snapshot must be materialized before Clear, since OrderBy is deferred
            // over this same collection; equal keys keep their original order.
            List<TSource> list = observableCollection.OrderBy(keySelector).ToList();
            // Clear then Add refills the same instance, so bindings to it see the new order.
            observableCollection.Clear();
            foreach (var item in list)
            {
                observableCollection.Add(item);
            }
            return observableCollection;
        }
    }
}
