/*
 * Turns RollbackItems into undoable actions. Subclasses implement the two primitives
 * _CreateNoRecord and _RemoveNoRecord, and the public builders wrap them as a pair inside an
 * action object for the undo machinery.
 */
using ZALRIZA.Undo;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using SQLite;
using AlriVik.Frame.Common;
using ZALRIZA.Undo.Actions;

namespace ZALRIZA.AppBase.DbCore
{
    public abstract class DbRecortBase
    {
        /// <summary>
        /// 新建 增加数据 无记录
        /// </summary>
        /// <param name="value"></param>
        protected abstract void _CreateNoRecord(RollbackItem value);

        /// <summary>
        /// 删除数据 无记录
        /// </summary>
        /// <param name="value"></param>
        protected abstract void _RemoveNoRecord(RollbackItem value);

        /// <summary>
        /// 增加Action
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public AddItemAction<RollbackItem> CreateAction(RollbackItem value)
        {
            return new AddItemAction<RollbackItem>(m=>_CreateNoRecord(m),s=>_RemoveNoRecord(s),value);
        }

        /// <summary>
        /// 删除Action
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public AddItemAction<RollbackItem> RemoveAction(RollbackItem value)
        {
            // Same AddItemAction type as CreateAction with the two delegates swapped, so removal
            // fills whatever role the first delegate plays and re-insertion fills the other.
            return new AddItemAction<RollbackItem>(s => _RemoveNoRecord(s), m => _CreateNoRecord(m),value);
        }

        public AbstractAction UpdateAction(RollbackItem value)
        {
            // Updates do not use the subclass primitives; UpdateItemAction is built from the item
            // alone.
            return new UpdateItemAction(value);
        }
    }
}
