/*
 * Deletes objects from the cache. With recursive set, each OneToMany child is deleted first, depth
 * first, before the object itself. Afterwards the parents' child collections are rebuilt from the
 * cache, so they no longer hold the object.
 */
using System.Linq;
using SQLiteNetExtensions.Attributes;

namespace ZALRIZA.AppBase.Common.Cache
{
    /// <summary>
    /// 从缓存删除
    /// </summary>
    public static class WriteDbCache
    {
        /// <summary>
        /// 删除对象；recursive 时连同 OneToMany 子项（逐级）一起删除。父项的子集合随后刷新
        /// </summary>
        public static void Delete(this DbCache cache, object element, bool recursive = false)
        {
            if (element == null) return;
            if (recursive)
            {
                foreach (var p in element.GetType().GetRelationshipProperties().Where(p => p.GetAttribute<RelationshipAttribute>() is OneToManyAttribute))
                    foreach (var child in cache.GetOneToManyChildren<object>(element, p).ToList())
                        cache.Delete(child, true);
            }
            var type = element.GetType();
            var key = DbCache.GetPrimaryKey(element);
            // The object is removed only when it is cached under its type's full name. For an
            // object that is not in the cache, only its parents are refreshed.
            if (key != null && cache.ContainsKey(type.FullName) && cache.ObjCache.ContainsItem(type.FullName, key))
                cache.Remove(type, key);
            cache.GetParentChildren(element, false);
        }
    }
}
