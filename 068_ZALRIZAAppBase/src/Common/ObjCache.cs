/*
 * Keeps objects in memory in two levels: an outer key, usually a type's full name, selects an
 * inner dictionary that maps item keys to items. Insert paths create the inner dictionary on
 * demand. ReplaceItem, RemoveItem and DeleteItem index it directly and throw KeyNotFoundException
 * when it is absent, e.g. after ClearItem. The generic list methods read each key by reflection on
 * the named property. Only IfNullAddDic and two _InsertItem overloads are Synchronized, locking on
 * this instance.
 */
using SQLiteNetExtensions.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZALRIZA.AppBase.Common
{
    /// <summary>
    /// 内存缓存 object ..>>.. <Key>
    /// </summary>
    public class ObjCache : Dictionary<object, Dictionary<object, object>>
    {
        /// <summary>
        /// 如果/缓存/的文件中有该键集合,就返回指定集合,如果没有就创建 
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        Dictionary<object, object> IfNullAddDic(object key)
        {
            // Looks up or creates the inner dictionary for key, so it never returns null and
            // repeated calls for one key share the same dictionary.
            Dictionary<object, object> kdic = null;
            if (!TryGetValue(key, out kdic))
            {
                kdic = new Dictionary<object, object>();
                Add(key, kdic);
            }
            return kdic;
        }

        /// <summary>
        /// 插入键及其对应成员,此方法只得由内部方法调用
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void _InsertItem(object key, object itemKey, object item)
        {
            // Overwrites silently when itemKey is already present.
            IfNullAddDic(key)[itemKey] = item;
        }

        /// <summary>
        /// 插入键及其对应成员,此方法只得由内部方法调用
        /// </summary>
        void _InsertItem(object key, object item)
        {
            // The outer key is the item's runtime type name, so a derived object lands under its
            // own type, not under the declared type that AddKvList<T> would use.
            _InsertItem(item.GetType().FullName, key, item);
        }

        /// <summary>
        /// 插入项目集合
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        void _InsertItem<T>(string keyFieldName, IList<T> items)
        {
            var kdic = IfNullAddDic(typeof(T).FullName);
            // A later item with the same property value overwrites an earlier one; a keyFieldName
            // missing from T or a null key value makes this throw.
            for (int i = 0; i < items.Count; i++)
            {
                //此处反射集合项的具体属性,是费时间的部分
                object itemKey = typeof(T).GetProperty(keyFieldName).GetValue(items[i], null);
                kdic[itemKey] = items[i];
            }
        }

        /// <summary>
        /// 插入键值对(key,item).需要你明白具体键值对的含义与功能
        /// </summary>
        public void AddKvItem(object itemKey, object item)
        {
            this._InsertItem(itemKey, item);
        }

        public void AddKvList<T>(string keyFieldName, List<T> item)
        {
            this._InsertItem<T>(keyFieldName, item);
        }

        /// <summary>
        /// 以keyItemKey同时作为键和项键插入整个集合
        /// </summary>
        public void AddKvList(object keyItemKey, IList item)
        {
            // The whole list is stored as one item, reachable as this[keyItemKey][keyItemKey].
            this.AddKvList(keyItemKey, keyItemKey, item);
        }

        /// <summary>
        /// 插入键值对(key,itemKey,item)
        /// </summary>
        public void AddKvList(object key, object itemKey, IList item)
        {
            this._InsertItem(key, itemKey, item);
        }

        /// <summary>
        /// 返回键为key的泛型对象集合,如果key 不存在返回Empty集合
        /// </summary>
        public IEnumerable<T> Items<T>(string key)
        {
            Dictionary<object, object> node = this.TryGetChild(key);
            // The sequence is a lazy view over the live inner dictionary: a value that is not a T
            // throws on enumeration, and changing that bucket while enumerating throws.
            return node?.Values.Cast<T>() ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// 直接由集合的第一层索引获取集合中的某个项
        /// </summary>
        public T Item<T>(Type tkey, object itemKey)
        {
            return Item<T>(tkey.FullName, itemKey);
        }

        /// <summary>
        /// 直接由集合的第一层索引获取集合中的某个项
        /// </summary>
        public T Item<T>(string key, object itemKey)
        {
            // A missing bucket or item gives default(T); a stored value of another type makes the
            // cast throw.
            if (!ContainsKey(key) || !ContainsItem(key, itemKey)) return default(T);

            return (T)this[key][itemKey];
        }

        /// <summary>
        /// 由第一层键和项键直接返回目标object类型
        /// </summary>
        public object Item(Type tkey, object itemKey)
        {
            if (!ContainsKey(tkey.FullName) || !ContainsItem(tkey.FullName, itemKey)) return null;

            return this[tkey.FullName][itemKey];
        }

        public IEnumerable<TItemKey> ItemKeys<TItemKey>(Type t)
        {
            Dictionary<object, object> rlts;
            rlts = TryGetChild(t);
            // Keys of the bucket named by t.FullName, or empty when none exists.
            return rlts?.Keys.Cast<TItemKey>() ?? Enumerable.Empty<TItemKey>();
        }

        /// <summary>
        /// 尝试从缓存中根据类型和对应文件ID获取对应的List,不存在时返回null
        /// </summary>
        private Dictionary<object, object> TryGetChild(Type t)
        {
            return this.TryGetChild(t.FullName);
        }

        /// <summary>
        /// 尝试从缓存中根据类型和对应文件获取String键的结果对象,不存在时返回null
        /// </summary>
        private Dictionary<object, object> TryGetChild(string key)
        {
            Dictionary<object, object> rlts = null;
            // TryGetValue leaves rlts null on a miss, which callers turn into empty results.
            TryGetValue(key, out rlts);

            return rlts;
        }

        /// <summary>
        /// 替换特定集合中的项
        /// </summary>
        public void ReplaceItem<T>(object itemKey, T item)
        {
            // A null itemKey throws IncorrectRelationshipException; the bucket is found from the
            // item's runtime type and must already exist.
            Assert(itemKey != null, typeof(T), null, "itemKey is null");
            this[item.GetType().FullName][itemKey] = item;
        }

        /// <summary>
        /// 替换或插入集合项
        /// </summary>
        public void ReplaceItem<T>(string keyFieldName, IList<T> items)
        {
            var kdic = this[typeof(T).FullName];
            for (int i = 0; i < items.Count; i++)
            {
                object itemKey = typeof(T).GetProperty(keyFieldName).GetValue(items[i], null);
                Assert(itemKey != null, "itemKey is null ");
                kdic[itemKey] = items[i];
            }
        }

        /// <summary>
        /// 替换或插入单个集合只能是 object.FullName作为键
        /// </summary>
        public void AddOrReplaceItem<T>(string keyFieldName, T item)
        {
            // Creates the type's dictionary when it is absent. The insert branch below is reached
            // for a new item key.
            var kdic = IfNullAddDic(typeof(T).FullName);

            object current = null;
            object itemKey = typeof(T).GetProperty(keyFieldName).GetValue(item, null);
            // Both branches end with the item stored under itemKey; only a new key goes through
            // the locked insert path.
            if (!kdic.TryGetValue(itemKey, out current))
            {
                current = item;
                this._InsertItem(typeof(T).FullName, itemKey, current);
                return;
            }
            kdic[itemKey] = item;
        }

        /// <summary>
        /// 移除缓存中的项
        /// </summary>
        public void RemoveItem(Type t, object itemKey)
        {
            Assert(itemKey != null, t, null, "itemKey is null");
            // Removing a key the bucket does not hold does nothing; a missing bucket throws.
            this[t.FullName].Remove(itemKey);
        }

        /// <summary>
        /// 移除部分集合中的
        /// </summary>
        public void DeleteItem<T>(string keyFieldName, IList<T> items)
        {
            var kdic = this[typeof(T).FullName];
            for (int i = 0; i < items.Count; i++)
            {
                object itemKey = typeof(T).GetProperty(keyFieldName).GetValue(items[i], null);
                Assert(itemKey != null, "itemKey is null ");
                kdic.Remove(itemKey);
            }
        }

        public void ClearItem<T>() { this.ClearItem(typeof(T).FullName); }

        public void ClearItem(string key)
        {
            // Drops the whole bucket; later inserts recreate it empty.
            this.Remove(key);
        }

        public bool ContainsItem(object key, object itemKey)
        {
            // A null key or itemKey returns false instead of throwing.
            return key != null && itemKey != null && ContainsKey(key) && this[key].ContainsKey(itemKey);
        }

        private static void Assert(bool assertion, Type type, PropertyInfo property, string message)
        {
            // The exception type comes from SQLiteNetExtensions; type and property names are
            // passed as null when not given.
            if (!assertion)
                throw new IncorrectRelationshipException(type == null ? null : type.Name, property == null ? null : property.Name, message);
        }
        private static void Assert(bool assertion, string message)
        {
            Assert(assertion, null, null, message);
        }
    }
}
