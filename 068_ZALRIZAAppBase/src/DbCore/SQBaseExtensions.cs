/*
 * Stores configuration objects as JSON in the value column of table PRO_Base_Info, one row per ID.
 * Without an explicit ID, the key is the type's full name, so each config type keeps one row.
 * Saving inserts a new row or updates the existing one.
 */
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.BasicDevelopmentKit;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary>
    /// 用于配置文件的存储，扩展方法
    /// </summary>
    public static class SQBaseExtensions
    {
        public static T LoadConfig<T>(this SQBase sQBase) where T : new()
        {
            return sQBase.LoadJsonField<T>("PRO_Base_Info", "value", typeof(T).FullName);
        }

        public static void SaveConfig<T>(this SQBase sQBase, T cfg) where T : new()
        {
            sQBase.SaveJsonField<T>(cfg, "PRO_Base_Info", "value", typeof(T).FullName);
        }

        public static T LoadConfig<T>(this SQBase sQBase, string ID) where T : new()
        {
            return sQBase.LoadJsonField<T>("PRO_Base_Info", "value", ID);
        }

        public static void SaveConfig<T>(this SQBase sQBase, T cfg, string ID) where T : new()
        {
            sQBase.SaveJsonField<T>(cfg, "PRO_Base_Info", "value", ID);
        }

        public static T LoadConfigNullUseDefalut<T>(this SQBase sQBase, IConfig<T> deft) where T : class, IConfig<T>, new()
        {
            // If loading yields null, deft.Default is used instead; that default is not saved.
            var a= sQBase.LoadJsonField<T>("PRO_Base_Info", "value", typeof(T).FullName);
            if (a == null)
            { a = deft.Default; }
            return a;
        }
        /// <summary>
        /// 使用这个方法从数据库加载配置信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="TableName">表名</param>
        /// <param name="FiledName">字段名</param>
        /// <param name="ID">所要搜索的ID（字段名）</param>
        /// <returns></returns>
        private static T LoadJsonField<T>(this SQBase sQBase, string TableName, string FiledName, string ID)
        {
            // Only ID is bound as a parameter. The table and column names are spliced into the SQL
            // text, so callers pass fixed identifiers such as the ones used above.
            string js = sQBase.Conn.ExecuteScalar<string>("select " + FiledName + " from " + TableName + " where ID=?", ID);
            return JsonHelp.Convert<T>(js);
        }
        private static void SaveJsonField<T>(this SQBase sQBase, T obj, string TableName, string FiledName, string ID)
        {
            string cfg = JsonHelp.Convert(obj);
            // A row whose value is null or empty counts as missing and takes the insert path;
            // otherwise the value column is updated in place.
            string a = sQBase.Conn.ExecuteScalar<string>("select " + FiledName + " from " + TableName + " where ID=?", ID);
            if (string.IsNullOrEmpty(a))
            {
                sQBase.Conn.Execute("insert into " + TableName + "(id," + FiledName + ") values (?,?)", ID, cfg);
            }
            else
            {
                sQBase.Conn.Execute("update " + TableName + " set " + FiledName + "=(?) where ID =(?)", cfg, ID);
            }
        }
    }
}
