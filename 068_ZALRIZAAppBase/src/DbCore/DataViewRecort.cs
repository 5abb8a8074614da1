/*
 * Replays undo and redo of added rows against a DbProject without recording them. Restoring
 * creates the uncached children and then the item, and recomputes its calculations. Removing
 * deletes each node of the item's subtree.
 */
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Common.Cache;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary>
    /// 页面添加记录类，不对数据做记录，在回撤时对数据进行还原
    /// </summary>
    public class DataViewRecort : DbRecortBase
    {
        private DbProject dbProject;
        public DataViewRecort(DbProject dbProject)
        {
            this.dbProject = dbProject;
        }
        protected override void _CreateNoRecord(RollbackItem value)
        {
            dbProject.dbCache.TraverseChildrenNotCacheSkipMaster(value.Value, obj =>  dbProject.Create(obj));
            // The RollbackItem itself is passed, so Create takes its rollback branch, which
            // notifies with the item's DataType.
            dbProject.Create(value);
            dbProject.dbCache.GetChildrenUnionParent(value.Value, false);
            DbProjectUpdate.UpdateCalculateItem(dbProject,value.Value);
        }

        protected override void _RemoveNoRecord(RollbackItem value)
        {
            var m = value.Value;
            dbProject.dbCache.TraverseChildren(m,(o)=> dbProject.Delete(o));
            dbProject.dbCache.GetParentChildren(m);
        }
    }

}
