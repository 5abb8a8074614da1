/*
 * Extension methods that wrap inserting, deleting and editing project model items in undoable
 * action objects. CreateAction and RemoveAction build AddItemAction objects from the same pair of
 * delegates in opposite order. Those delegates reach CreateWithChild and DeleteWithChild on the
 * DbProject, so dependent rows are written or removed together with their parent. The UpdateAction
 * overloads snapshot an EditValue and return an AUpdateAction whose first delegate switches the
 * item to the new values and whose second switches it back to the old ones. Each delegate
 * optionally raises an Updated notification and then recalculates through
 * DbProjectUpdate.UpdateCalculateItem.
 */
using System;
using System.Linq;
using Unity;
using AlriVik.Infrastucture.Utility;

namespace ZALRIZA.AppBase.FrameCore
{
    using DbCore;
    using ZALRIZA.AppBase.Model;
    using ZALRIZA.AppBase.Model.WandH;
    using ZALRIZA.AppBase.Notify;
    using ZALRIZA.Undo;
    using ZALRIZA.Undo.Actions;
    using AlriVik.Frame.Common;
    using AlriVik.Infrastucture;
    using AlriVik.Infrastucture.Interface;

    public static class DataServiceRecort
    {

        /// <summary>
        /// The first delegate inserts value with its children and the second deletes them again, so
        /// one delegate reverses the other.
        /// </summary>
        public static AddItemAction<T> CreateAction<T>(this DataServiceDbProject<T> ds, T value) where T:IModel,new()
        {
            return new AddItemAction<T>(m => ds.CreateNoRecord(m), s => ds.RemoveNoRecord(s), value); ;
        }

        /// <summary>
        /// These are the same two operations as CreateAction with the delegates swapped, so running
        /// this action deletes the item and reversing it recreates the item.
        /// </summary>
        public static AddItemAction<T> RemoveAction<T>(this DataServiceDbProject<T> ds, T value) where T:IModel,new()
        {
            return new AddItemAction<T>(s => ds.RemoveNoRecord(s), m => ds.CreateNoRecord(m), value); ;
        }


        public static void CreateNoRecord<T>(this DataServiceDbProject<T> ds, T value) where T:IModel,new()
        {
            ds.DbProject.CreateWithChild(value);
        }
        public static void RemoveNoRecord<T>(this DataServiceDbProject<T> ds, T value) where T:IModel,new()
        {
            ds.DbProject.DeleteWithChild(value);
        }

        /// <summary>
        /// Children are deleted before their parent, and each child goes through DeleteWithChild
        /// itself, so nested levels are removed too. Each level sends its own Removed notification.
        /// For example, an InvDetail with two InvFounds of three items each raises 6 + 2 + 1 = 9
        /// notifications.
        /// </summary>
        public static void DeleteWithChild<T>(this DbProject dbProject,T value) where T:IModel,new()
        {
            switch (value)
            {
                case RcjMaterial rcjMaterial:
                    // Transports are taken from the object's own collection rather than from the
                    // cache, and a null collection is skipped.
                    rcjMaterial.RcjMaterialTransports?.ForEach(m => dbProject.DeleteWithChild(m));
                    break;
                case RcjMachine rcjMachine:
                    // ToList copies the matches first, so the deletes inside the loop do not run
                    // against a query that is still being enumerated.
                    foreach (var item in dbProject.dbCache.Items<RcjMachineDetail>(m => m.RCJ_Machine_ID == rcjMachine.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                case ProjAssort projAssort:
                    foreach (var item in dbProject.dbCache.Items<ProjAssortDetail>(m => m.ASS_Assort_ID == projAssort.ID).ToList())
                        dbProject.DeleteWithChild(item);
                    // Detail rows are found in the cache by ASS_Assort_ID, while convert items
                    // come from the in-memory collection.
                    projAssort.AssortConvertItems?.ForEach(m => dbProject.DeleteWithChild(m));
                    break;
                case SemiUnivalent semiUnivalent:
                    foreach (var item in dbProject.dbCache.Items<SemFound>(m => m.SEM_Semi_ID == semiUnivalent.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                case SemFound semiFound:
                    foreach (var item in dbProject.dbCache.Items<SemFoundItem>(m => m.SEM_Semi_Found_ID == semiFound.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                case InvFound invFound:
                    foreach (var item in dbProject.dbCache.Items<InvFoundItem>(m => m.INV_Found_ID == invFound.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                case InvDetail invDetail:
                    // Each InvFound found here re-enters the InvFound case, which deletes its
                    // InvFoundItems before the InvFound itself.
                    foreach (var item in dbProject.dbCache.Items<InvFound>(m => m.INV_Detail_ID == invDetail.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                case Fee fee:
                    foreach (var item in dbProject.dbCache.Items<FeeItem>(m => m.Fee_ID == fee.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
            }
            // The parent is deleted only after all of its children have been removed.
            dbProject.Delete(value);
            NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Removed, value));
        }

        /// <summary>
        /// Children are inserted before the parent and are taken only from the object's in-memory
        /// collections. db.Create is not recursive, so the two-level cases insert grandchildren
        /// explicitly. Unlike deletion, no CRUD notification is raised here; only the parent is
        /// recalculated.
        /// </summary>
        public static void CreateWithChild<T>(this DbProject db, T value) where T : IModel, new()
        {

            switch (value)
            {
                case RcjMaterial rcjMaterial:
                    rcjMaterial.RcjMaterialTransports?.ForEach(m => db.Create(m));
                    break;
                case RcjMachine rcjMachine:
                    rcjMachine.ProjMachineDetail?.ForEach(m => db.Create(m));
                    break;
                case ProjAssort projAssort:
                    projAssort.ProjAssortDetail?.ForEach(m => db.Create(m));
                    projAssort.AssortConvertItems?.ForEach(m => db.Create(m));
                    break;
                case SemiUnivalent semiUnivalent:
                    semiUnivalent.ProjSemiFoundation?.ForEach(m =>
                    {
                        // Each foundation's Childs are created before the foundation itself, which
                        // gives grandchildren, then children, then the parent at 134.
                        m.Childs?.ForEach(m1 => db.Create(m1));
                        db.Create(m);
                    });
                    break;
                case SemFound semFound:
                    semFound.Childs?.ForEach(m => db.Create(m));
                    break;
                case InvFound invFound:
                    invFound.Childs?.ForEach(m => db.Create(m));
                    break;
                case InvDetail invDetail:
                    invDetail.InvFounds?.ForEach(m =>
                    {
                        m.Childs?.ForEach(m1 => db.Create(m1));
                        db.Create(m);
                    });
                    break;
                case Fee fee:
                    fee.FeeItems?.ForEach(m => db.Create(m));
                    break;
            }
            db.Create(value);
            DbProjectUpdate.UpdateCalculateItem(db, value);
        }

        /// <summary>
        /// ev3 is a clone of value, so later changes to the caller's EditValue do not alter what
        /// the action applies. RefsheValue is assigned again after cloning so the action updates
        /// the caller's item.
        /// </summary>
        public static AbstractAction UpdateAction<T>(this DataServiceDbProject<T> ds, EditValue<T> value, bool useNotify = true)  where T: IModel,new()
        {
            var ev3 = value.Clone();
            ev3.RefsheValue = value.RefsheValue;
            return new AUpdateAction<T>(edit =>
            {
                ev3.UseNewValue();
                if (useNotify)
                {
                    NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Updated, ev3.RefsheValue));
                }
                DbProjectUpdate.UpdateCalculateItem(ds.DbProject, ev3.RefsheValue);
            
            }, s =>
            {
                // Before the old values are restored, the tree node is moved back when the item
                // and both values implement IIdPid. It goes to its old parent at its old
                // ODRInChilds position. An empty or null old PID means the root, so a node that
                // was top-level at index 2 returns to the root at index 2.
                if (ev3.RefsheValue is IIdPid newTreeNodeItem)
                {
                    if (ev3.NewValue is IIdPid valuePid)
                    {
                        if (ev3.OldValue is IIdPid oldValue)
                        {
                            var tree = ds.NewTreeNode;
                            var node = tree.TreeMap[newTreeNodeItem.ID];
                            var newNode = String.IsNullOrEmpty(oldValue.PID) ? tree.Tree.Root : tree.TreeMap[oldValue.PID];
                            var index = oldValue.ODRInChilds;
                            tree.MoveTo(node, newNode, index);
                        }
                    }
                }
                ev3.UseOldValue();
                if (useNotify)
                {
                    NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Updated, ev3.RefsheValue));
                }
                DbProjectUpdate.UpdateCalculateItem(ds.DbProject, ev3.RefsheValue);
            }, ev3);
        }

        /// <summary>
        /// The setter is deferred. It runs on _new each time the first delegate runs, not when the
        /// action is built. This overload has no tree-position restore in its second delegate.
        /// </summary>
        public static AbstractAction UpdateAction<T>(this DataServiceDbProject<T> ds,T oldValue, Action<T> setValue,bool useNotify=true)  where T : IModel, new()
        {
            EditValue<T> ev = ds.Container.Resolve<EditValue<T>>();
            ev.SetValue(oldValue);
           T _new = oldValue.Clone();
            // ev2 is the snapshot the action keeps, with RefsheValue set again to the item
            // resolved into ev.
            EditValue<T> ev2 = ev.Clone(); 
            ev2.RefsheValue = ev.RefsheValue;
            return new AUpdateAction<T>(m =>
            {
                setValue?.Invoke(_new);
                ev2.UpdateNewValue(_new);
                ev2.UseNewValue();
                if (useNotify)
                {
                    NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Updated, ev2.RefsheValue));
                }
                DbProjectUpdate.UpdateCalculateItem(ds.DbProject, ev2.RefsheValue);
                 
            }, s =>
            {
                ev2.UseOldValue();
                if (useNotify)
                {
                    NotifyExtensions.CrudNotify(CrudNotifyData.Create(Operation.Updated, ev2.RefsheValue));
                }
                DbProjectUpdate.UpdateCalculateItem(ds.DbProject, ev2.RefsheValue);
            }, ev2);
        }

        /// <summary>
        /// Here the setter runs immediately on a clone of oldValue. The result is stored as the new
        /// value and passed to the EditValue overload, which clones it again and includes the
        /// tree-position restore.
        /// </summary>
        public static AbstractAction UpdateAction<T>(this Unity.IUnityContainer container, T oldValue, Action<T> setValue, bool useNotify = true) where T : IModel, new()
        {
            // The DataServiceDbProject and the EditValue both come from the container, so it must
            // have registrations for T.
            DataServiceDbProject<T> ds = container.Resolve<DataServiceDbProject<T>>();
            EditValue<T> ev = container.Resolve<EditValue<T>>();
            ev.SetValue(oldValue);
            T _new = oldValue.Clone();
            setValue?.Invoke(_new);
            ev.UpdateNewValue(_new);
            return ds.UpdateAction(ev, useNotify);
        }
    }
}
