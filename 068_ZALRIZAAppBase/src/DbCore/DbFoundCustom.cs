/*
 * Runs a SQLite store for custom fee foundations: three tables, holding a tree, its items and
 * their details, which are loaded into an in-memory cache at start. Create, Update and Delete work
 * only on the cache and each raises a CRUD notification. Nothing reaches the file until Save or
 * SaveAll reconciles each table with the cache by ID. A single static instance is set by Factor,
 * and RecortFoundCustom applies rollback creates and removals through the same methods.
 */
namespace ZALRIZA.AppBase.DbCore
{
    using SQLite;
    using SQLiteNetExtensions.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using ZALRIZA.AppBase.Common;
    using ZALRIZA.AppBase.Common.Cache;
    using ZALRIZA.AppBase.Common.DB.FoundCustom;
    using AlriVik.Frame.Common;
    using ZALRIZA.AppBase.FrameCore;
    using ZALRIZA.AppBase.Notify;

    public class DbFoundCustom : DbBase
    {
        private static DbFoundCustom _instance;

        public static DbFoundCustom Instance
        {
            // Reading Instance before Factor has run throws; each Factor call replaces the shared
            // instance.
            get { return _instance ?? throw new Exception(); }
        }
        public static DbFoundCustom Factor(string dbPath)
        {
            _instance = new DbFoundCustom(dbPath);
            return _instance;
        }
        public DbFoundCustom(string dbPath) : base(dbPath)
        {
            // The connection must exist before the tables are created, and the tables must exist
            // before LoadTables fills the cache from them; DataRecort is built last, over the
            // loaded store.
            CreateDbConn(dbPath);
            CreateTables();
            LoadTables();
            DataRecort = new RecortFoundCustom(this);
        }

        #region ITEM定义与加载
        IEnumerable<FCFoundationTree> _Fee;
        IEnumerable<FCFoundation> _FeeItem;
        IEnumerable<FCFoundationDetail> _FeeTem;
        //费用类型
        public IEnumerable<FCFoundationTree> FCFoundationTrees
        {
            get
            {
                // These properties read the database table directly, so they show the last saved
                // rows and not unsaved cache changes.
                return _dbConn.Table<FCFoundationTree>();
            }
        }
        /// <summary>
        ///  可维护费用项
        /// </summary>
        public IEnumerable<FCFoundation> FCFoundations
        {
            get
            {
                return _dbConn.Table<FCFoundation>();
            }
        }
        /// <summary>
        /// 费用模板
        /// </summary>
        public IEnumerable<FCFoundationDetail> FCFoundationDetails
        {
            get
            {
                return _dbConn.Table<FCFoundationDetail>();
            }
        }



        /// <summary>
        /// 首次加载费用表格
        /// </summary>
        protected override void CreateTables()
        {
            _dbConn.CreateTable<FCFoundationTree>();
            _dbConn.CreateTable<FCFoundation>();
            _dbConn.CreateTable<FCFoundationDetail>();
        }

        protected override void LoadTables()
        {
            // GetAllWithChildren also loads related child objects, so cached items arrive with
            // their relations populated.
            dbCache.AddList(_dbConn.GetAllWithChildren<FCFoundationTree>().ToList());
            dbCache.AddList(_dbConn.GetAllWithChildren<FCFoundation>().ToList());
            dbCache.AddList(_dbConn.GetAllWithChildren<FCFoundationDetail>().ToList());
        }
        #endregion

        #region 方法
        #region 增删改
        public override void Create(object value)
        {
            // A RollbackItem is unwrapped to its model, which gets an ID from
            // GenerateCode.GuidMumber only when it has none, and the notification carries the
            // wrapper and its DataType; a plain model is handled the same way without the wrapper.
            if (value is RollbackItem rb)
            {
                var ins = rb.Value as AModel;
                ins.ID = ins.ID??GenerateCode.GuidMumber;
                dbCache.Add(ins);
                Operation operation = Operation.Created;

                var data = CrudNotifyData.Create(operation, rb, rb.DataType, value);
                NotifyExtensions.CrudNotify(data);
            }
            else
            {
                (value as AModel).ID = (value as AModel).ID ?? GenerateCode.GuidMumber;
                dbCache.Add(value);
                Operation operation = Operation.Created;

                var data = CrudNotifyData.Create(operation, value);
                NotifyExtensions.CrudNotify(data);
            }
        }
        public  override void Update<T>(T value)
        {
            // The object stored is whatever RollbackItemValue returns for the argument, and the
            // notification uses that object's runtime type.
            var res = RollbackItemValue(value);
            dbCache.Update(res);
            dbCache.GetChildrenUnionParent(res);
            Operation operation = Operation.Updated;

            var data = CrudNotifyData.Create(operation, res, res.GetType(), null);
            NotifyExtensions.CrudNotify(data);
        }
        public  override void Delete<T>(T value)
        {
            var res = RollbackItemValue(value);
            WriteDbCache.Delete(dbCache, res, true);

            Operation operation = Operation.Removed;
            var data = CrudNotifyData.Create(operation, res, res.GetType(), null);
            NotifyExtensions.CrudNotify(data);
        }
        #endregion
        public override void Save<T>()
        {
            // Reconciles by ID: rows only in the table are deleted, rows in both are updated, and
            // cached items missing from the table are inserted. For example, table {A, B} and
            // cache {B, C} delete A, update B and insert C.
            var rcj_items = _dbConn.Table<T>().ToList();
            var cache_items = dbCache.Items<T>().ToList();
            var cache_ids = cache_items.Select(m => m.ID);
            var table_ids = rcj_items.Select(m => m.ID);

            var del_items = rcj_items.Where(f => !cache_ids.Contains(f.ID));
            var added_items = cache_items.Where(f => !table_ids.Contains(f.ID));
            var update_items = cache_items.Where(f => table_ids.Contains(f.ID));
            // Deletion is not recursive, so child rows in other tables are left to their own Save
            // pass.
            _dbConn.DeleteAll(del_items, recursive: false);
            _dbConn.UpdateAll(update_items, runInTransaction: true);
            _dbConn.InsertAll(added_items, runInTransaction: true);
        }
        public override void SaveAll()
        {
            // Each table is reconciled on its own, in tree, item, detail order.
            Save<FCFoundationTree>();
            Save<FCFoundation>();
            Save<FCFoundationDetail>();
        }

        #region 键值存储策略
        /// <summary>
        /// Only FCFoundation gets a coded ID: the prefix "UDE" plus GenerateCode.NumberCode over
        /// the existing non-empty codes that start with "U". Every other type, including null,
        /// falls back to GenerateCode.GuidMumber.
        /// </summary>
        public override string NewID(Type modelType = null)
        {
            string key_begin = "";
            IEnumerable<string> number = null;
            if (modelType == typeof(FCFoundation))
            {
                key_begin = "UDE";
                number = dbCache.Items<FCFoundation>().Select(m => m.Code).Where(m => !string.IsNullOrEmpty(m)&&m.Substring(0, 1) == "U").Select(m => m);
            }
            if (string.IsNullOrEmpty(key_begin))
                return GenerateCode.GuidMumber;

            return key_begin + GenerateCode.NumberCode(number);
        }
        /// <summary>
        /// 键值规则按费用文件对应
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="newId">用户输入字段</param>
        /// <returns></returns>
        public override bool TryNewID<T>(ref string newId)
        {
            Type modelType = typeof(T);
            if (string.IsNullOrEmpty(newId))
            {
                newId = NewID(modelType);
            }
            else
            {
                // The pattern matches the run of non-digit characters at the start, so "UDE12"
                // keeps "UDE", while "12AB" yields an empty prefix because the first match is the
                // empty one at position 0.
                string pattern = @"[^\d]*";
                var qz = Regex.Match(newId, pattern).Value;
                newId = qz + GenerateCode.NumberCode(newId);
            }
            // An empty input is replaced by NewID, so the result is false only when the generated
            // or rebuilt ID is empty.
            return !string.IsNullOrEmpty(newId);

        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Applies rollback creations and removals to a DbFoundCustom through its Create and Delete
    /// methods.
    /// </summary>
    public class RecortFoundCustom : DbRecortBase
   {
        DbFoundCustom dbProject;
        public RecortFoundCustom(DbFoundCustom dbProject)
        {
            this.dbProject = dbProject;
        }

        protected override void _CreateNoRecord(RollbackItem value)
        {
            // Children not yet cached are created first, skipping the master, then the item itself
            // goes through the RollbackItem path, and only then are children and parent linked.
            dbProject.dbCache.TraverseChildrenNotCacheSkipMaster(value.Value, (obj) =>
            {
                dbProject.Create(obj);
            });
            dbProject.Create(value);
            dbProject.dbCache.GetChildrenUnionParent(value.Value);
        }

        protected override void _RemoveNoRecord(RollbackItem value)
        {
            var cur = value.Value;
            // Each object that TraverseChildren yields from cur is deleted through Delete, which
            // also notifies; GetParentChildren then runs on cur after the deletions.
            dbProject.dbCache.TraverseChildren(cur, (o) =>
            {
                dbProject.Delete(o);
            });
            dbProject.dbCache.GetParentChildren(cur);
        }
    }
}
