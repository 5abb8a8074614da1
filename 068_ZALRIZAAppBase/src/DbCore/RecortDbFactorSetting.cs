/*
 * Replays changes for undo through the owning DbFactorSetting without recording them. Creating
 * first creates the item's uncached children, then the item itself, then links the item with its
 * parent in the cache. Removing deletes each child that TraverseChildren visits, then updates the
 * parent's children.
 */
using System;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Notify;

using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary>
    /// 工程文件变更更进器，用于更复制操作撤销
    /// </summary>
    public class RecortDbFactorSetting : DbRecortBase
    {
        //用到的数据库实例
        DbFactorSetting dbProject;
        public RecortDbFactorSetting(DbFactorSetting dbProject)
        {
            this.dbProject = dbProject;
        }
        protected override void _CreateNoRecord(RollbackItem value)
        {
            // Children go first so that they are in the cache before the item and its parent links
            // are set.
            dbProject.dbCache.TraverseChildrenNotCacheSkipMaster(value.Value, new Action<object>(obj =>
            {
                dbProject.Create(obj);
            }), false);
            dbProject.Create(value);
            dbProject.dbCache.GetChildrenUnionParent(value.Value, false);
        }

        protected override void _RemoveNoRecord(RollbackItem value)
        {
            object val = value.Value;
            dbProject.dbCache.TraverseChildren(val, new Action<object>(o =>
            {
                dbProject.Delete(o);
            }), false);
            dbProject.dbCache.GetParentChildren(val, false);
        }
    }
}
