/*
 * Two-level in-memory cache. Each outer key, usually a type's full name but possibly any caller
 * object, maps to an inner dictionary from item key to item. Items arrive one at a time, as whole
 * lists, or as lists keyed by a named property read through reflection. They are read back by type
 * or key, with empty or default results when absent. Only the insert helpers are marked
 * Synchronized, which locks on the cache instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AlriVik.Infrastucture.Cache
{
    public class ObjCache : Dictionary<object, Dictionary<object, object>>
    {
        /// <summary>
        /// The other Synchronized methods call this as well; the lock is reentrant for the same
        /// thread, so the nesting does not deadlock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private Dictionary<object, object> IfNullAddDic(object key)
        {
            Dictionary<object, object> cache_dic = null;

            //如果缓存中没有这一类对象
            if (!TryGetValue(key, out cache_dic))
            {
                cache_dic = new Dictionary<object, object>();
                this.Add(key, cache_dic);
            }

            return cache_dic;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void _InsertItem(object key, object itemKey, object item)
        {
            var dic = IfNullAddDic(key);

            dic[itemKey] = item;
        }

        private void _InsertItem(object key, object item)
        {
            // The outer key is the full name of item's runtime type, so AddKvItem(5, order) stores
            // this["Ns.Order"][5] = order. A null item throws NullReferenceException here.
            _InsertItem(item.GetType().FullName, key, item);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void _InsertItem<T>(string keyFieldName,
            IList<T> items)
        {
            // This uses the compile-time T, so items of a derived type land under T's name rather
            // than their own, unlike the single-item insert.
            var cache_dic = IfNullAddDic(typeof(T).FullName);

            for (var i = 0; i < items.Count; i++)
            {
                var key = typeof(T).GetProperty(keyFieldName).GetValue(items[i], null);

                cache_dic[key] = items[i];
            }
        }

        public void AddKvItem(object itemKey, object item)
        {
            _InsertItem(itemKey, item);
        }

        // items.Add(x, x.KeyField)的简化写法
        public void AddKvList<T>(string keyFieldName, List<T> item)
        {
            _InsertItem(keyFieldName, item);
        }

        /// <summary>
        /// 添加一个列表，这个列表的key与value的类型相取的值相同
        /// </summary>
        /// <param name="keyItemKey"></param>
        /// <param name="item"></param>
        public void AddKvList(object keyItemKey, IList item)
        {
            // Stores the whole list as one value, using the same key at both levels:
            // AddKvList("Units", list) sets this["Units"]["Units"] = list.
            AddKvList(keyItemKey, keyItemKey, item);
        }

        public void AddKvList(object key, object itemKey, IList item)
        {
            _InsertItem(key, itemKey, item);
        }

        public IEnumerable<T> Items<T>(string key)
        {
            var cache_dic = TryGetChild(key);
            // Cast is lazy, so a stored value that is not a T throws InvalidCastException during
            // enumeration rather than here. A missing key yields an empty sequence.
            return cache_dic?.Values.Cast<T>() ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// 用itemKey换数据约定俗成的key, tkey代表数据类型
        /// </summary>
        /// <param name="tkey"></param>
        /// <param name="itemKey"></param>
        /// <returns></returns>
        public T Item<T>(System.Type tkey, object itemKey)
        {
            return Item<T>(tkey.FullName, itemKey);
        }

        public T Item<T>(string key, object itemKey)
        {
            // A missing outer key, a missing item key or a null itemKey all give default(T).
            if (!ContainsKey(key) || !ContainsItem(key,itemKey))
            {
                return default(T);
            }
            else
            {
                return (T)this[key][itemKey];
            }
        }

        public IEnumerable<TItemKey> ItemKeys<TItemKey>(System.Type t)
        {
            return TryGetChild(t)?.Keys.Cast<TItemKey>() ?? Enumerable.Empty<TItemKey>();
        }

        private Dictionary<object, object> TryGetChild(System.Type t)
        {
            return TryGetChild(t.FullName);
        }

        private Dictionary<object, object> TryGetChild(string key)
        {
            Dictionary<object, object> dic = null;
            TryGetValue(key, out dic);
            return dic;
        }

        /// <summary>
        /// 替换一个缓存项, 不考虑主键(itemKey)有变化的情况, 主键值一致
        /// </summary>
        /// <param name="item"></param>
        public void ReplaceItem<T>(object itemKey, T item)
        {
            Assert(itemKey != null, typeof(T).FullName + "itemKey is null");

            // Uses item's runtime type. The indexer throws KeyNotFoundException if nothing is
            // cached for that type yet, and adds itemKey if it is new.
            this[item.GetType().FullName][itemKey] = item;
        }

        public void ReplaceItem<T>(string keyFieldName,
            IList<T> items)
        {
            // Unlike the insert path, this does not create the inner dictionary. It throws
            // KeyNotFoundException when T was never cached or has been cleared.
            var cache_dic = this[typeof(T).FullName];

            for (var i = 0; i < items.Count; i++)
            {
                var key = typeof(T).GetProperty(keyFieldName).GetValue(items[i], null);
                Assert(key != null, "itemKey is null ");
                cache_dic[key] = items[i];
            }
        }

        public void AddOrReplaceItem<T>(string keyFieldName, T item)
        {
            // The outer entry for T is created when it is absent. Both branches end by storing
            // item under key.
            var cache_dic = IfNullAddDic(typeof(T).FullName);
            object _item = null;
            var key = typeof(T).GetProperty(keyFieldName).GetValue(item, null);

            // Absent keys go through the locked insert, while present ones are overwritten
            // directly without taking the lock.
            if (!cache_dic.TryGetValue(key, out _item))
            {
                _item = item;
                _InsertItem(typeof(T).FullName, key, _item);
            }
            else
            {
                cache_dic[key] = item;
            }
        }

        public void RemoveItem(System.Type t, object itemKey)
        {
            Assert(itemKey != null, t.FullName + "itemKey is null");
            // Throws KeyNotFoundException if the type has no entry; an unknown itemKey is ignored.
            this[t.FullName].Remove(itemKey);
        }

        public void DeleteItem<T>(string keyFieldName,
           IList<T> items)
        {
            var cache_dic = this[typeof(T).FullName];

            for (var i = 0; i < items.Count; i++)
            {
                var key = typeof(T).GetProperty(keyFieldName).GetValue(items[i], null);
                Assert(key != null, "itemKey is null ");
                cache_dic.Remove(key);
            }
        }

        public void ClearItem<T>()
        {
            ClearItem(typeof(T).FullName);
        }

        public void ClearItem(string key)
        {
            // Drops the whole inner dictionary for that key. ReplaceItem, RemoveItem and
            // DeleteItem for it then throw until something inserts again.
            Remove(key);
        }

        public bool ContainsItem(object key, object itemKey)
        {
            // Null keys give false here instead of the ArgumentNullException a dictionary lookup
            // would throw.
            return key != null && itemKey != null && ContainsKey(key) && this[key].ContainsKey(itemKey);
        }

        private static void Assert(bool assertion, string message)
        { }
    }

}
