/*
 * Data services that read models from the project database cache and route every create, update
 * and remove through undoable actions. BaseDataService adds filtering and a tree built from the
 * filtered rows. DataServiceDbProject reads DataSource from DbProject's cache and turns each write
 * into an action from DataServiceRecort, recorded via AcEx; collection writes are wrapped in one
 * transaction of the project's action manager. CacheService wraps a DbCache for keyed reads and
 * list writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame.Interface;
using AlriVik.Infrastucture.Interface;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.DbCore;
using Prism.Ioc;
using DevExpress.Xpf.Grid;
using ZALRIZA.AppBase.Common.Cache;
using Unity;

namespace ZALRIZA.AppBase.FrameCore
{
    public abstract class BaseDataService<T> : DataService<T> where T : IModel, new()
    {
        public BaseDataService(IUnityContainer Container) : base(Container)
        {
        }

        /// <summary>
        /// Every read re-enumerates DataSource and keeps only the rows the filter accepts.
        /// </summary>
        public virtual IEnumerable<T> FilterSource => DataSource.Where(m => IFilter.IsTrue(m));

        /// <summary>
        /// Each access builds a new tree from the filtered rows that implement IIdPid, ordered by
        /// ODR, so callers get an independent snapshot.
        /// </summary>
        public TreeNodeIIdPid<IIdPid> NewTreeNode => new TreeNodeIIdPid<IIdPid>(
            FilterSource.OfType<IIdPid>().ToList().OrderBy(m => m.ODR));

        public abstract void Create(T value);

        public abstract void Remove(ICollection<T> value);
    }

    public class DataServiceDbProject<T> : BaseDataService<T> where T : IModel, new()
    {
        protected ICollection<T> _DataSource;

        IMapper Mapper { get; }

        /// <summary>
        /// The cache is read on every access. When it holds T, the list is re-queried and stored;
        /// otherwise the last list, or a new empty one, is returned. The setter stores nothing.
        /// </summary>
        public override ICollection<T> DataSource {
            get {
                if (!DbProject.dbCache.ContainsKey<T>())
                    return _DataSource ?? (_DataSource = Enumerable.Empty<T>().ToList());
                return _DataSource = DbProject.CacheQuery<T>().ToList();
            }
            set {
            }
        }

        public DbProject DbProject => ProjectBase.Instance.DbProject;

        public DbCache Cache => DbProject.dbCache;

        public DataServiceDbProject(IUnityContainer Container) : base(Container)
        {
        }


        public override void Create(EditValue<T> value) => Create(value.RefsheValue);

        public override void Create(T value) => AcEx.RecordAction(DataServiceRecort.CreateAction(this, value));

        public override void Create(ICollection<T> value)
        {
            // The per-item actions are created inside one transaction on the project action
            // manager, so the batch is grouped there.
            using (ZALRIZA.Undo.Transaction.Create(DbProject.Am))
            {
                foreach (var item in value)
                {
                    AcEx.RecordAction(DataServiceRecort.CreateAction(this, item));
                }
            }
        }

        public override void Update(EditValue<T> value) =>
            AcEx.RecordAction(DataServiceRecort.UpdateAction(this, value, true));

        public override void Remove(T value) => AcEx.RecordAction(DataServiceRecort.RemoveAction(this, value));

        public override void Remove(ICollection<T> value)
        {
            using (ZALRIZA.Undo.Transaction.Create(DbProject.Am))
            {
                foreach (var item in value)
                {
                    AcEx.RecordAction(DataServiceRecort.RemoveAction(this, item));
                }
            }
        }

        public override IEnumerable<T> FilterSource => DataSource.Where(m => IFilter.IsTrue(m));

        public virtual IEnumerable<T> LoadAll() => DataSource;

        public void RecordAction(object action) 
        {
            // Recording is skipped while the manager reports that an action is executing.
            if (!DbProject.Am.ActionIsExecuting)
            {
                DbProject.Am.RecordAction(action as ZALRIZA.Undo.IAction);
            }
        }

    }

    public class CacheService : ICacheService
    {
        public ZALRIZA.AppBase.Common.Cache.DbCache Cache { get; }

        public CacheService(Unity.IUnityContainer Container, DbCache dbCache) 
        {
            Cache = dbCache;
        }

        public T Get<T>(string key)
        {
            // When T is IList or a type IList converts to, such as object or IEnumerable, the
            // key's range is returned as a list. Other types need the key to exist; otherwise an
            // InvalidOperationException carries the key.
            if (typeof(T).IsAssignableFrom(typeof(System.Collections.IList)))
                return (T)(object)Cache.ItemRange(key);
            if (!Cache.ContainsKey(key))
                throw new InvalidOperationException(key);

            return Cache.Item<T>(key);
        }

        /// <summary>
        /// val is cast to IList, so a non-list value throws InvalidCastException. The overload
        /// below uses typeof(T).FullName as the key.
        /// </summary>
        public void Add<T>(string key, object val) => Cache.ObjCache.AddKvList(key, (System.Collections.IList)val);

        public void Add<T>(object val) => Cache.ObjCache.AddKvList(typeof(T).FullName, (System.Collections.IList)val);

    }
}
