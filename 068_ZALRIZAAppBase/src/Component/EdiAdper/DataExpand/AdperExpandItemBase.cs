/*
 * Base for batch-expansion items. It wraps a typed value as an ExpandItem<T> and gives subclasses
 * the current project's database and its cache.
 */
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Component.EdiAdper.DataExpand
{
    /// <summary>
    /// 数据批量扩展 基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AdperExpandItemBase<T>: ExpandItem<T>
    {
        public AdperExpandItemBase(T v) : base(v)
        {
        }

        /// <summary>
        /// Read through the ProjectBase singleton on each access, so it always follows whichever
        /// project is current.
        /// </summary>
        protected static DbProject dbProject => ProjectBase.Instance.DbProject;
        protected Common.Cache.DbCache dbCache => dbProject.dbCache;
    }

}
