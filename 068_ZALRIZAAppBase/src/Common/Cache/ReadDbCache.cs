/*
 * Fills the relationship properties of model objects from objects already held in a DbCache,
 * without querying the database. GetChildren walks each relationship property of an object. A
 * OneToMany property gets the cached items whose foreign key equals the object's primary key, and
 * a ManyToOne property gets the cached item its foreign key names. GetParentChildren works the
 * other way: it rebuilds the child collections of each cached parent, so they gain or lose this
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SQLiteNetExtensions.Attributes;

namespace ZALRIZA.AppBase.Common.Cache
{
    /// <summary>
    /// 由缓存填充模型的关系属性：OneToMany 取外键指向本对象的缓存项，ManyToOne 取外键所指的缓存项
    /// </summary>
    public static class ReadDbCache
    {
        public static void GetChildren<T>(this DbCache cache, T element, bool recursive = false)
        {
            // Each call starts a fresh visited set, so a recursive walk cannot loop between
            // objects that point at each other, such as a parent and its children.
            GetChildren(cache, element, recursive, new HashSet<object>());
        }

        private static void GetChildren(DbCache cache, object element, bool recursive, HashSet<object> visited)
        {
            // HashSet.Add returns false for an object already seen, so each object is filled at
            // most once per walk.
            if (element == null || !visited.Add(element)) return;
            foreach (var p in element.GetType().GetRelationshipProperties())
            {
                var attribute = p.GetAttribute<RelationshipAttribute>();
                if (attribute is OneToManyAttribute)
                {
                    // Here GetOneToManyChildren is called with recursive false, and recursion goes
                    // through this method instead, so the shared visited set stays in use.
                    foreach (var child in cache.GetOneToManyChildren<object>(element, p, false))
                        if (recursive) GetChildren(cache, child, true, visited);
                }
                else if (attribute is ManyToOneAttribute)
                {
                    // The property is set even when no parent is found, which replaces an old
                    // reference with null.
                    var parent = cache.GetManyToOneParent(element, p);
                    if (recursive && parent != null) GetChildren(cache, parent, true, visited);
                }
            }
        }

        /// <summary>
        /// 子项：缓存中外键等于本对象主键的项，并赋给属性
        /// </summary>
        public static IEnumerable<T> GetOneToManyChildren<T>(this DbCache cache, object element, PropertyInfo relationship, bool recursive = false)
        {
            var foreignKey = relationship.GetForeignKeyProperty();
            var childType = relationship.GetEntityType();
            List<object> children = new List<object>();
            // Without a foreign key the relationship is still assigned, to an empty collection.
            if (foreignKey != null)
            {
                var key = DbCache.GetPrimaryKey(element);
                // This scans every cached item of the child type and compares with object.Equals,
                // so boxed keys of equal value match. For example, key "A1" matches each child
                // whose foreign key is "A1".
                children = cache.Items<object>(childType).Where(c => Equals(foreignKey.GetValue(c), key)).ToList();
            }
            relationship.SetValue(element, relationship.CreateCollection(children));
            if (recursive)
                foreach (var child in children) cache.GetChildren(child, true);
            return children.Cast<T>();
        }

        /// <summary>
        /// 父项：外键所指的缓存项，并赋给属性
        /// </summary>
        public static object GetManyToOneParent(this DbCache cache, object element, PropertyInfo relationship)
        {
            var foreignKey = relationship.GetForeignKeyProperty();
            var key = foreignKey?.GetValue(element);
            // The cache is searched with key.ToString(), so an int foreign key 5 is looked up as
            // "5". A null key gives a null parent without a lookup.
            var parent = key == null ? null : cache.Item<object>(relationship.PropertyType, key.ToString());
            relationship.SetValue(element, parent);
            return parent;
        }

        /// <summary>
        /// 填充本对象的关系，并刷新各父项中装有本类型的子集合，使父项含有本对象
        /// </summary>
        public static void GetChildrenUnionParent<T>(this DbCache cache, T element, bool recursive = true)
        {
            cache.GetChildren(element, recursive);
            // Children are filled first and the parents' collections after, so a newly read row
            // also shows up in its parents' lists.
            cache.GetParentChildren(element, false);
        }

        /// <summary>
        /// 刷新本对象各父项（本对象外键所指的缓存项）中装有本类型的子集合（如本对象已被删除，父项中也不再有它）
        /// </summary>
        public static void GetParentChildren(this DbCache cache, object element, bool recursive = false)
        {
            if (element == null) return;
            // A property leads to a parent only when it has a ForeignKey attribute, a non-null
            // value, and a target that is present in the cache.
            foreach (var fk in element.GetType().GetProperties())
            {
                var attribute = fk.GetAttribute<ForeignKeyAttribute>();
                var key = attribute == null ? null : fk.GetValue(element);
                var parent = key == null ? null : cache.Item<object>(attribute.ForeignType, key.ToString());
                if (parent == null) continue;
                // This picks every OneToMany collection on the parent whose element type can hold
                // this object's type, and refills it from the cache.
                foreach (var list in parent.GetType().GetRelationshipProperties()
                    .Where(lp => lp.GetAttribute<RelationshipAttribute>() is OneToManyAttribute && lp.GetEntityType().IsAssignableFrom(element.GetType())))
                    cache.GetOneToManyChildren<object>(parent, list, recursive);
            }
        }
    }
}
