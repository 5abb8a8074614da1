/*
 * Serves data from the DbFactorSetting singleton and wraps each create, update and remove in an
 * undoable action passed to AcEx.RecordAction. The actions call CreateNoRecord and RemoveNoRecord,
 * which cascade through the FCFoundationTree, FCFoundation and FCFoundationDetail hierarchy. Each
 * deleted entity raises a Removed CRUD notification, while creates send none from this code.
 * Updates switch an EditValue between new and old values. Batch create and remove record their
 * actions inside a Transaction created on DbProject.Am.
 */
using ZALRIZA.Undo;
using ZALRIZA.Undo.Actions;
using AlriVik.Infrastucture.Utility;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
namespace ZALRIZA.AppBase.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using DbCore;
    using FrameCore;
    using Notify;
    using Unity;
    using AlriVik.Frame.Common;
    using AlriVik.Infrastucture;
    using AlriVik.Infrastucture.Interface;

    public class FactorSettingDs<T> : BaseDataService<T>
        where T : AlriVik.Infrastucture.Interface.IModel, new()
    {
        /// <summary>
        /// Fallback list used while the cache has no entry for T. It is created once and then
        /// reused on later reads.
        /// </summary>
        protected ICollection<T> _DataSource;
        public DbFactorSetting DbProject => DbFactorSetting.Instance;
        public override ICollection<T> DataSource
        {
            get
            {
                {
                    // When the cache holds T, each read builds a new list from CacheQuery. Adding
                    // to or removing from the returned collection therefore leaves the cache
                    // unchanged; writes go through Create and Remove.
                    if (!DbProject.Cache.ContainsKey<T>())
                    {
                        return _DataSource ?? (_DataSource = (new List<T>()));
                    }
                    return DbProject.CacheQuery<T>().ToList();
                }
            }
            set
            {
            }
        }

        public FactorSettingDs(IUnityContainer Container) : base(Container)
        {
        }

        /// <summary>
        /// Only the EditValue's RefsheValue is created.
        /// </summary>
        public override void Create(EditValue<T> value)
        {
            this.Create(value.RefsheValue);
        }
        public override void Create(T value)
        {
            AcEx.RecordAction(this.CreateAction(value));
        }
        public override void Create(ICollection<T> value)
        {
            // Each item gets its own AddItemAction, all recorded while the Transaction on
            // DbProject.Am is open.
            using (Transaction.Create(DbProject.Am))
                foreach (var item in value)
                {
                    AcEx.RecordAction(this.CreateAction(item));
                }
        }
        public override void Update(EditValue<T> value)
        {
            AcEx.RecordAction(this.UpdateAction(value));
        }
        public override void Remove(T value)
        {
            AcEx.RecordAction(this.RemoveAction(value));
        }
        public override void Remove(ICollection<T> value)
        {
            using (Transaction.Create(DbProject.Am))
                foreach (var item in value)
                {
                    AcEx.RecordAction(this.RemoveAction(item));
                }
        }
        /// <summary>
        /// Evaluated lazily on each enumeration against a freshly read DataSource, keeping items
        /// for which IFilter.IsTrue holds.
        /// </summary>
        public override IEnumerable<T> FilterSource => DataSource.Where(m => IFilter.IsTrue(m));
        public virtual IEnumerable<T> LoadAll()
        {
            return this.DataSource;
        }
        /// <summary>
        /// Records only while DbProject.Am does not report ActionIsExecuting. An argument that is
        /// not an IAction reaches RecordAction as null through the as cast.
        /// </summary>
        public void RecordAction(object action)
        {
            if (!DbProject.Am.ActionIsExecuting)
                DbProject.Am.RecordAction(action as IAction);
        }
    }

    public static class FactorSettingDsRecort
    {
        /// <summary>
        /// The forward step creates the value with its children and the reverse step deletes them,
        /// so undoing a create removes the whole subtree.
        /// </summary>
        public static AddItemAction<T> CreateAction<T>(this FactorSettingDs<T> ds, T value)
            where T : AlriVik.Infrastucture.Interface.IModel, new()
       => new AddItemAction<T>(
          m => ds.CreateNoRecord(m),
          s => ds.RemoveNoRecord(s),
          value);

        /// <summary>
        /// Reuses AddItemAction with the two steps swapped. Doing removes the value and its cached
        /// children; undoing recreates them only from the value's own FCFoundationItems or
        /// FCFoundations collections.
        /// </summary>
        public static AddItemAction<T> RemoveAction<T>(this FactorSettingDs<T> ds, T value)
            where T : AlriVik.Infrastucture.Interface.IModel, new()
        => new AddItemAction<T>(
            s => ds.RemoveNoRecord(s),
            m => ds.CreateNoRecord(m),
            value);

        public static void CreateNoRecord<T>(this FactorSettingDs<T> ds, T value)
              where T : AlriVik.Infrastucture.Interface.IModel, new()
        {
            ds.DbProject.CreateWithChild(value);
        }

        public static void RemoveNoRecord<T>(this FactorSettingDs<T> ds, T value)
            where T : AlriVik.Infrastucture.Interface.IModel, new()
        {
            ds.DbProject.DeleteWithChild(value);
        }

        /// <summary>
        /// Deletes depth first, finding children by ID in the cache, and copies the matches with
        /// ToList before deleting any. Each deleted entity, children included, raises its own
        /// Removed notification. Example: a tree with 2 foundations of 3 details each gives 6 + 2 +
        /// 1 = 9 deletes and 9 notifications.
        /// </summary>
        public static void DeleteWithChild<T>(this DbFactorSetting dbProject, T value)
            where T : AlriVik.Infrastucture.Interface.IModel, new()
        {
            switch (value)
            {
                case FCFoundation found:
                    foreach (var item in dbProject.Cache.Items<FCFoundationDetail>(m => m.FCFoundationID == found.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                case FCFoundationTree tree:
                    foreach (var item in dbProject.Cache.Items<FCFoundation>(m => m.FoundationTreeID == tree.ID).ToList())
                    {
                        dbProject.DeleteWithChild(item);
                    }
                    break;
                default:
                    break;
            }
            dbProject.Delete(value);
            NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Removed, value));
        }

        public static void CreateWithChild<T>(this DbFactorSetting db, T value)
           where T : AlriVik.Infrastucture.Interface.IModel, new()
        {
            // Children are created before their parent. For a tree, each foundation's items come
            // first, then that foundation, then the tree. A null child collection is skipped
            // through the ?. operator.
            switch (value)
            {
                case FCFoundation found:
                    found.FCFoundationItems?.ForEach(m => db.Create(m));
                    break;
                case FCFoundationTree tree:
                    tree.FCFoundations?.ForEach(m => { m.FCFoundationItems?.ForEach(m1 => db.Create(m1)); db.Create(m); });
                    break;
                default:
                    break;
            }
            db.Create(value);
        }

        /// <summary>
        /// Works on a clone of the EditValue. RefsheValue is assigned from the original after Clone
        /// so both steps act on the caller's entity. Doing and redoing call UseNewValue, and
        /// undoing calls UseOldValue. Each step sends an Updated CRUD notification when useNotify
        /// is true, and always sends VmRef.
        /// </summary>
        public static AbstractAction UpdateAction<T>(this FactorSettingDs<T> ds, EditValue<T> value, bool useNotify = true)
            where T : AlriVik.Infrastucture.Interface.IModel, new()
        {
            EditValue<T> e1 = value.Clone();
            e1.RefsheValue = value.RefsheValue;
            return new AUpdateAction<T>(
                m =>
                {
                    e1.UseNewValue();
                    if (useNotify)
                        NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Updated, e1.RefsheValue));
                    NotifyClient.Notify(NotifySomething.VmRef);
                },
                s =>
                {
                    e1.UseOldValue();
                    if (useNotify)
                        NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Updated, e1.RefsheValue));
                    NotifyClient.Notify(NotifySomething.VmRef);
                }
                , e1);
        }

    }
}
