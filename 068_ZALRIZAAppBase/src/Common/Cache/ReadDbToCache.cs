/*
 * Reads the rows of one table, filtered when a filter is given, into the cache, then links each
 * row with its cached parents and children. The rows are returned in the order they were read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;

namespace ZALRIZA.AppBase.Common.Cache
{
    /// <summary>
    /// 读表入缓存：读出的行放入缓存，并与缓存中已有的父项、子项互相关联
    /// </summary>
    public static class ReadDbToCache
    {
        public static List<T> GetAllWithChildren<T>(SQLiteConnection conn, DbCache cache, Expression<Func<T, bool>> filter = null, bool recursive = false) where T : new()
        {
            TableQuery<T> query = conn.Table<T>();
            if (filter != null) query = query.Where(filter);
            var rows = query.ToList();
            // All rows are cached before any linking, so rows from the same read can find each
            // other as parent or child.
            if (rows.Count > 0) cache.AddList(rows);
            foreach (var row in rows)
                cache.GetChildrenUnionParent(row, recursive);
            return rows;
        }
    }
}
