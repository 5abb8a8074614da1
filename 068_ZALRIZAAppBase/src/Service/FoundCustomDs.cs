/*
 * Serves data from the DbFoundCustom singleton, reading through its dbCache. Each create, update
 * and remove is wrapped in an undoable action from CreateAction, UpdateAction or RemoveAction and
 * passed to AcEx.RecordAction. Batch create and remove record one action per item inside a
 * Transaction created on DbProject.Am.
 */
using ZALRIZA.Undo;
namespace ZALRIZA.AppBase.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using DbCore;
    using FrameCore;
    using Unity;
    using ZALRIZA.AppBase.Notify;
    using AlriVik.Frame.Common;
    using AlriVik.Infrastucture;

    public class FoundCustomDs<T> : BaseDataService<T>
        where T : AlriVik.Infrastucture.Interface.IModel, new()
    {
        protected ICollection<T> _DataSource;
        public DbFoundCustom DbProject => DbFoundCustom.Instance;
        public override ICollection<T> DataSource
        {
            get
            {
                {
                    // Without a cache entry for T, the same lazily created list is returned on
                    // every read. With one, each read builds a new list from CacheQuery, so
                    // changes to the returned list are not written back.
                    if (!DbProject.dbCache.ContainsKey<T>())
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

        public FoundCustomDs(IUnityContainer Container) : base(Container)
        {
        }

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
            // Each item becomes its own recorded action, all created while the Transaction on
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
        /// Filtered lazily on each enumeration with IFilter.IsTrue over a freshly read DataSource.
        /// </summary>
        public override IEnumerable<T> FilterSource => DataSource.Where(m => IFilter.IsTrue(m));
        public virtual IEnumerable<T> LoadAll()
        {
            return this.DataSource;
        }
        /// <summary>
        /// Records only while DbProject.Am does not report ActionIsExecuting. An argument that is
        /// not an Undo.IAction is passed on as null.
        /// </summary>
        public void RecordAction(object action) {
            if (!DbProject.Am.ActionIsExecuting)
                DbProject.Am.RecordAction(action as Undo.IAction);
        }
    }
}
