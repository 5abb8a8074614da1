/*
 * Extension methods that give custom foundation data undoable create, remove and update.
 * CreateAction and RemoveAction wrap CreateNoRecord and RemoveNoRecord in an AddItemAction with
 * opposite pairings. Those call CreateWithChild and DeleteWithChild on DbFoundCustom, which
 * cascade from FCFoundationTree through FCFoundation to its children. UpdateAction builds an
 * AUpdateAction over a clone of the EditValue, and its delegates apply the new or the old values
 * and send notifications.
 */
using System.Linq;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Notify;
using ZALRIZA.Undo;
using ZALRIZA.Undo.Actions;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Utility;

namespace ZALRIZA.AppBase.Service
{
    /// <summary>
    /// 客户化数据支持 撤销恢复
    /// </summary>
    public static class FoundCustomRecort
    {
        public static AddItemAction<T> CreateAction<T>(
          this FoundCustomDs<T> ds, T value
          ) where T : IModel, new()
        {
            return new AddItemAction<T>(
                  (m1) => ds.CreateNoRecord(m1),
                  (s1) => ds.RemoveNoRecord(s1),
                  value
                  );
        }

        /// <summary>
        /// Uses the same two delegates as CreateAction in swapped order, so executing removes the
        /// value and undoing creates it again.
        /// </summary>
        public static AddItemAction<T> RemoveAction<T>(
          this FoundCustomDs<T> ds, T value
          ) where T : IModel, new()
        {
            return new AddItemAction<T>(
                  (m1) => ds.RemoveNoRecord(m1),
                  (s1) => ds.CreateNoRecord(s1),
                  value
                  );
        }

        public static void CreateNoRecord<T>(this FoundCustomDs<T> ds, T value
            ) where T : IModel, new()
        {
            ds.DbProject.CreateWithChild(value);
        }

        public static void RemoveNoRecord<T>(this FoundCustomDs<T> ds, T value
            ) where T : IModel, new() 
        {
            ds.DbProject.DeleteWithChild(value);
        }

        /// <summary>
        /// Children are deleted depth first before their parent, and each one sends its own Removed
        /// notification. ToList takes a snapshot of the cache query before deleting, so the deletes
        /// do not change the sequence being walked. For a tree, each FCFoundation with a matching
        /// FoundationTreeID is removed together with its details, and then the tree itself is
        /// removed.
        /// </summary>
        public static void DeleteWithChild<T>(this DbFoundCustom dbProject, T value) where T : IModel,new()
        {
            if (value is FCFoundation item2)
            {
                foreach (var d in dbProject.dbCache
                  .Items<FCFoundationDetail>(m1 => m1.FCFoundationID == item2.ID)
                  .ToList())
                {
                    dbProject.DeleteWithChild(d);
                }
            }
            else if (value is FCFoundationTree tree)
            {
                foreach (var d in dbProject.dbCache
                 .Items<FCFoundation>(m1 => m1.FoundationTreeID == tree.ID)
                 .ToList())
                {
                    dbProject.DeleteWithChild(d);
                }
            }
            dbProject.Delete(value);
            // The notification follows the delete, so listeners such as ViewModelCrudListening
            // remove the row after it has left the store.
            NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Removed, value, tag: null));
        }

        /// <summary>
        /// Creates children before their parent from the value's own collections, not from the
        /// cache, and skips null collections. For a tree, each foundation's items are created, then
        /// the foundation, and the tree last. No notification is sent here.
        /// </summary>
        public static void CreateWithChild<T>(this DbFoundCustom db, T value) where T : IModel, new()
        {
            if (value is FCFoundation sub)
            {
                sub.FCFoundationItems?.ForEach(m =>
                {
                    db.Create(m);
                });
            }
            else if (value is FCFoundationTree tree)
            {
                tree.FCFoundations?.ForEach(m =>
                {
                    m.FCFoundationItems?.ForEach(m1 =>
                    {
                        db.Create(m1);
                    });
                    db.Create(m);
                });
            }
            db.Create(value);
        }
        public static AbstractAction UpdateAction<T>(
          this FoundCustomDs<T> ds, EditValue<T> value, bool useNotify = true
          ) where T : IModel, new()
        {
            // The clone is given the original's RefsheValue, so both delegates and their
            // notifications work on that same row object.
            var clone = value.Clone();
            clone.RefsheValue = value.RefsheValue;

            var r = new AUpdateAction<T>(
                    (m) =>
                    {
                        clone.UseNewValue();
                        // The CrudNotify is sent only when useNotify is true, but the VmRef
                        // notification is always sent. The undo delegate follows the same rule.
                        if (useNotify) NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Updated, clone.RefsheValue, tag: null));
                        Notify.NotifyClient.Notify(NotifySomething.VmRef);
                    },
                    (s) =>
                    {
                        clone.UseOldValue();
                        if (useNotify) NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Updated, clone.RefsheValue, tag: null));
                        Notify.NotifyClient.Notify(NotifySomething.VmRef);
                    },
                    clone);
            return r;
        }

    }
}
