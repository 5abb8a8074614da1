/*
 * Wraps one ObjCache behind a lazily created shared instance and keys entities by the value of
 * their public ID property, read by reflection. Add, Remove, Update and AddOrUpdate all get that
 * key from GetPrimaryKey before handing the entity to the cache, so any cached type needs a
 * readable ID property. Reads go either by the type's full name or by an explicit key and item key
 * pair. The traversal methods follow OneToMany relationship properties recursively and call an
 * action on each element visited.
 */
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZALRIZA.AppBase.Common.Cache
{
    public class DbCache
    {
        private ObjCache _objCache;
        private static DbCache _instance;

        public ObjCache ObjCache
        {
            get
            {
                if (_objCache == null)
                {
                    _objCache = new ObjCache();
                }
                return _objCache;
            }
        }
        
        /// <summary>
        /// Created on first read and reused afterwards. The constructor is public, so other
        /// instances with their own ObjCache can also exist.
        /// </summary>
        public static DbCache Instance => _instance ?? (_instance = new DbCache());

        public DbCache()
        {
            _objCache = new ObjCache();
        }

        public void Add<T>(T t)
        {
            // The raw ID object is the key here, while AddOrUpdate uses its string form.
            _objCache.AddKvItem(GetPrimaryKey(t), t);
        }

        public void AddList<T>(List<T> t)
        {
            // The whole list is stored under the literal key "ID", not under each element's own ID
            // value.
            _objCache.AddKvList("ID", t);
        }

        public void AddListToSingle(object key, object itemKey, IList val)
        {
            _objCache.AddKvList(key, itemKey, val);
        }

        public void Remove<T>(T t)
        {
            Remove(typeof(T),GetPrimaryKey(t));
        }

        public void Remove(Type t, object itemKey)
        {
            _objCache.RemoveItem(t, itemKey);
        }

        public void ClearItem(string key)
        {
            _objCache.ClearItem(key);
        }
        

        public void Update<T>(T t)
        {
            _objCache.ReplaceItem(GetPrimaryKey(t), t);
        }

        public void AddOrUpdate<T>(T t)
        {
            _objCache.AddOrReplaceItem(GetPrimaryKey(t).ToString(), t);
        }

        public T Item<T>(string key)
        {
            return _objCache.Item<T>(typeof(T), key);
        }

        public T Item<T>(Type t, string key)
        {
            return (T) _objCache.Item(t, key);
        }

        public IEnumerable<T> Items<T>()
        {
            // The always-true predicate returns every item stored under T's full name.
            return Items<T>(o => true);
        }

        public IEnumerable<T> Items<T>(Func<T, bool> predicate)
        {
            return _objCache.Items<T>(typeof(T).FullName).Where(predicate);
        }

        public IEnumerable<T> Items<T>(Type t)
        {
            return _objCache.Items<T>(t.FullName);
        }

        /// <summary>
        /// Lazy: GetChildren runs for an element only when the caller enumerates that far. Nothing
        /// happens if the result is never iterated.
        /// </summary>
        public IEnumerable<T> ItemsWidthChildren<T>(IEnumerable<T> items)
        {
            foreach (var t in items)
            {
                this.GetChildren(t, false);
                yield return t;
            }
        }

        public IEnumerable<string> ItemKeys(Type t)
        {
            return _objCache.ItemKeys<string>(t);
        }

        public IEnumerable<string> ItemKeys<T>()
        {
            return ItemKeys(typeof(T));
        }

        public IList ItemRange(string keyItemKey)
        {
            return  ItemRange(keyItemKey, keyItemKey);
        }
        
        public IList ItemRange(string key,string itemKey)
        {
            if (!_objCache.ContainsItem(key,itemKey))
            {
                // When the pair is absent, a non-empty itemKey is treated as a group key. For
                // example, ItemRange("A", "B") with no ("A", "B") entry returns all items under
                // "B". An empty itemKey gives an empty list.
                return !string.IsNullOrEmpty(itemKey)
                    ? _objCache.Items<object>(itemKey).ToList()
                    : Enumerable.Empty<object>().ToList();
            }
            return _objCache.Item<IList>(key,itemKey);
        }

        public IEnumerable<T> Items<T>(Type t, IList<object> keys)
        {
            IList<object> items=new List<object>();
            // Keys whose lookup returns null are skipped, so the result can be shorter than keys
            // but keeps their order.
            foreach (var key in keys)
            {
                var item = _objCache.Item<object>(t, key.ToString());
                if (item != null)
                {
                    items.Add(item);
                }
            }

            // Cast is deferred, so an item that is not a T throws only when the result is
            // enumerated.
            return items.Cast<T>();
        }

        public bool ContainsKey(string key)
        {
            return _objCache.ContainsKey(key);
        }

        public bool ContainsKey<T>()
        {
            return _objCache.ContainsKey(typeof(T).FullName);
        }

        public bool ContainsItem<T>(string itemKey)
        {
            return _objCache.ContainsItem(typeof(T).FullName, itemKey);
        }

        public static object GetPrimaryKey<T>(T t)
        {
            // Uses the runtime type, not T. A missing ID property makes GetProperty return null,
            // which throws here.
            return t.GetType().GetProperty("ID").GetValue(t);
        
        }
        
        
        /// <summary>
        /// Only OneToMany properties are followed, and values that are not IEnumerable, including
        /// null, are skipped. With asc true the order is parent then children, e.g. Order, Line1,
        /// Line2. Otherwise it is children then parent: Line1, Line2, Order.
        /// </summary>
        public void TraverseChildrenNotCache(object element, Action<object> action,bool asc)
        {
            if (asc && action!=null)
            {
                action(element);
            }

            var properties = element.GetType().GetRelationshipProperties();
            foreach (var p in properties)
            {
                var att = p.GetAttribute<RelationshipAttribute>();
                if (att is OneToManyAttribute)
                {
                    var childrenEnum = p.GetValue(element);
                    if (childrenEnum is IEnumerable)
                    {
                        var children = (IEnumerable) childrenEnum;
                        var ie = children.GetEnumerator();
                        while (ie.MoveNext())
                        {
                            TraverseChildrenNotCache(ie.Current, action,asc);
                        }
                    }
                }
            }

            if (!asc && action != null)
            {
                action(element);
            }
        }

        /// <summary>
        /// Same walk, but the action also receives the parent. The root gets the parent argument,
        /// default(T) unless one is given, and each child gets the element it came from. Every
        /// visited element is cast to T, so a child of another type throws.
        /// </summary>
        public void TraverseChildrenNotCache<T>(object element, Action<T, T> action,bool asc,T parent=default(T))
        {
            if (asc && action != null)
            {
                action((T)element,parent);
            }
            var properties = element.GetType().GetRelationshipProperties();

            foreach (var p in properties)
            {
                var att = p.GetAttribute<RelationshipAttribute>();
                if (att is OneToManyAttribute)
                {
                    var childrenEnum = p.GetValue(element);
                    if (childrenEnum is IEnumerable)
                    {
                        var children = (IEnumerable)childrenEnum;
                        var ie = children.GetEnumerator();
                        while (ie.MoveNext())
                        {
                            TraverseChildrenNotCache(ie.Current, action,asc,(T)element);
                        }
                    }
                }
            }

            if (!asc && action != null)
            {
                action((T)element,parent);
            }
        }

        public void TraverseChildrenNotCacheSkipMaster(object element, Action<object> action, bool asc = false)
        {
            var first = element;
            // The object comparison is by reference, so only the root instance itself is excluded
            // from the action.
            TraverseChildrenNotCache(element, o =>
            {
                if (o != first)
                {
                    action(o);
                }
            }, asc);
        }

        public void TraverseChildrenNotCacheSkipMaster<T>(object element, Action<T> action, bool asc = false)
        {
            var first = element;
            // The cast to T happens only for elements after the root, so the root need not be a T.
            TraverseChildrenNotCache(element, o =>
            {
                if (o != first)
                {
                    action((T)o);
                }
            }, asc);
        }


        /// <summary>
        /// Unlike the NotCache walks, children come from GetOneToManyChildren with the recursive
        /// flag, not straight from the property. The action always runs after the children, so the
        /// walk is post-order.
        /// </summary>
        public void TraverseChildren(object element, Action<object> action, bool recursive = false)
        {
            var properties = element.GetType().GetRelationshipProperties();
            foreach (var p in properties)
            {
                var att = p.GetAttribute<RelationshipAttribute>();
                if (att is OneToManyAttribute)
                {
                    var children = this.GetOneToManyChildren<object>(element, p, recursive);

                    foreach (var child in children)
                    {
                        TraverseChildren(child, action, recursive);
                    }
                }
            }

            // A null action still walks the whole tree but does nothing at each element.
            if (action != null)
            {
                action(element);
            }
        }
    }
}
