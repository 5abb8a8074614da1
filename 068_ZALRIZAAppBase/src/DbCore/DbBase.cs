/*
 * Abstract database layer whose subclasses supply create, update, delete, save, table setup and ID
 * generation, while it exposes shared services: the process-wide DbCache singleton, the project's
 * mapper and the project's ActionManager. Typed reads go through CacheQuery, which fills the cache
 * for a model type from the connection on first use and serves that type from the cache
 * afterwards.
 */
using ZALRIZA.Undo;
using System.Collections.Generic;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.DbCore
{
    public abstract class DbBase : SQBase
    {
        /// <summary>
        /// 数据库缓存
        /// </summary>
        public DbCache dbCache {
            // Every DbBase instance reads and writes the same DbCache.Instance, so cached rows are
            // shared across all of them.
            get
            {
                return DbCache.Instance;
            }
        }


        public T Map<T>( object o) {
            return ProjectBase.Instance.Mapper.Map<T>(o);
        }


        /// <summary>
        /// Only subclasses assign this; it is the DbRecortBase that turns RollbackItems into
        /// undoable actions.
        /// </summary>
        public DbRecortBase DataRecort
        {
            get;protected set;
        }
        public ActionManager Am
        {
            get
            {
                return ProjectBase.Instance.Am;
            }
        }

        public DbBase(string dbPath) : base(dbPath)
        {

        }

        /// <summary>
        /// 只要查询操作才执行当前方法
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> CacheQuery<T>() where T : new()
        {
            // The presence of T's key in the cache acts as the loaded flag: once it is set, this
            // method never reads T from the database again.
            if (!dbCache.ContainsKey<T>())
                ReadDbToCache.GetAllWithChildren<T>(_dbConn, dbCache, null,true);
            return dbCache.Items<T>();
        }

        public string NewID<T>()
        {
            return NewID(typeof(T));
        }

        public abstract void Create(object value);

        public abstract void Update<T>(T value);

        public abstract void Delete<T>(T value);

        public abstract void Save<T>() where T:AModel,new();

        public abstract void SaveAll();


        protected abstract void CreateTables();
        protected abstract void LoadTables();

        public abstract string NewID(System.Type modelType);

        public abstract bool TryNewID<T>(ref string newId);

        /// <summary>
        /// RollbackItem 类型返回 .Value as AModel
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected AModel RollbackItemValue(object value) {
            AModel model = null;
            // Yields null when the input is neither a RollbackItem nor an AModel, or when the
            // wrapped Value is not an AModel.
            if(value is RollbackItem)
            {
                var _rwItem = value as RollbackItem;
                model = _rwItem.Value as AModel;
            }else
            {
                model = value as AModel;
            }

            return model;
        }

    }




}
