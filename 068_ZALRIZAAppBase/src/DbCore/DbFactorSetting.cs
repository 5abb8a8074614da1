/*
 * Opens a SQLite database of factor and template settings, creates its tables and copies their
 * rows into the shared DbCache when constructed. The static Factor call replaces the process-wide
 * Instance that other code reads. Reads go through table properties: some query the connection on
 * every enumeration, and some keep the first list they load. Create, Update and Delete go to
 * dbCache rather than to the connection and raise CRUD notifications. Save<T> and SaveAll later
 * reconcile each table with the cached list by ID. GetRatioOptionConfig, DefaultReportBody and the
 * station helpers build derived objects from these settings.
 */
using SQLite;
using SQLiteNetExtensions.Exceptions;
using SQLiteNetExtensions.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Notify;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Model;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary>
    /// 工程数据存储接口
    /// <para>同其它数据库存储接口一样，此类对象的生命周期可以任意，无状态；对象内仅包含数据库的连接信息。</para>
    /// </summary>
    public class DbFactorSetting : DbBase
    {
        /// <summary>
        /// Set only by Factor; Instance reads it.
        /// </summary>
        private static DbFactorSetting _instance;
        /// <summary>
        /// _FeeTemDeploy, _FeeTemDeployMaster and _FeeTemArgs keep deferred queries that read the
        /// table again on each enumeration. The three list fields below are loaded once with ToList
        /// and are never refreshed by this class.
        /// </summary>
        private IEnumerable<FeeTemDeploy> _FeeTemDeploy;
        private IEnumerable<FeeTemDeploy> _FeeTemDeployMaster;
        private IEnumerable<FeeTemArgs> _FeeTemArgs;
        private IEnumerable<RcjMaterialPrice> _RcjMaterialPrice;
        private IEnumerable<RcjMaterialLimitPrice> _RcjMaterialLimitPrice;
        private IEnumerable<ZALRIZA.AppBase.Model.WandH.DfsParameter> _DfsParameter;


        #region 操作


        public static DbFactorSetting Instance
        {
            get
            {
                // Throws a plain Exception until Factor has run at least once.
                if (_instance == default(DbFactorSetting))
                { throw new Exception(); }
                return _instance;
            }
        }
        public DbCache Cache
        {
            // The DbCache singleton is shared, so every DbFactorSetting, including the ones
            // LoadTables fills, reads and writes the same cache.
            get { return DbCache.Instance; }
        }
        #endregion 操作
        #region 设计要素（新建需工程时使用）
        /// <summary>
        /// 新建实例
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static DbFactorSetting Factor(string dbPath)
        {
            // Each call opens a new instance and replaces the static one; an earlier instance
            // still works, but Instance no longer returns it.
            _instance = new DbFactorSetting(dbPath);
            return _instance;
        }
        public DbFactorSetting(string dbPath ):base(dbPath)
        {
            // Order matters: the connection must exist before CreateTables, the tables must exist
            // before LoadTables reads them, and the recorder is given the finished object last.
            CreateDbConn(dbPath);
            CreateTables();
            LoadTables();
            DataRecort = new RecortDbFactorSetting(this);
        }
        #endregion 设计要素（新建需工程时使用）

        #region TableDefine
        public TableQuery<ManualAre> ManualAre
        {
            get { return _dbConn.Table<ManualAre>(); }
        }
        /// <summary>
        /// 数据库里面的所有模板
        /// </summary>
        public IEnumerable<FACTemplate> GLBTemplates
        {
            get
            {
                return _dbConn.Table<FACTemplate>();
            }
        }

        /// <summary>
        /// 材料人材机-材料数据
        /// </summary>
        public IEnumerable<FACTemplate> RcjMaterialTemplates
        {
            get
            {
                // GLBTemplates is typed as IEnumerable, so this Where runs in memory after every
                // FACTemplate row has been read, not as SQL.
                return GLBTemplates.Where(m => m.Group == "材料");
            }
        }

        /// <summary>
        /// ZereFee-综合单位模板数据
        /// </summary>
        public IEnumerable<FACTemplate> FeeTemplates
        {
            get
            {
                return GLBTemplates.Where(m => m.Group == "Fee");
            }
        }

        /// <summary>
        /// ZereFee-综合单位模板项数据
        /// </summary>
        public IEnumerable<FeeTemDeploy> FeeTemDeploy
        {
            get
            {
                // Sorted by ODR, then by ODRInChilds within equal ODR. Because the stored value is
                // the query itself, each enumeration shows the rows currently in the database, not
                // unsaved cache edits.
                return _FeeTemDeploy ?? (_FeeTemDeploy = _dbConn.Table<FeeTemDeploy>().OrderBy(m => m.ODR).ThenBy(m => m.ODRInChilds));
            }
        }

        /// <summary>
        /// ZereFee-综合单位模板项主项数据
        /// </summary>
        public IEnumerable<FeeTemDeploy> FeeTemDeployMaster
        {
            get
            {
                // Master items are the rows with a null PID; filtering keeps the ODR ordering of
                // FeeTemDeploy.
                return _FeeTemDeployMaster ?? (_FeeTemDeployMaster = FeeTemDeploy.Where(m => m.PID == null));
            }
        }

        /// <summary>
        /// ZereFee-综合单位模板项数据
        /// </summary>
        public IEnumerable<FeeTemArgs> FeeTemArgs
        {
            get
            {
                return _FeeTemArgs ?? (_FeeTemArgs = _dbConn.Table<FeeTemArgs>());
            }
        }

        /// <summary>
        /// ZereFee-主材扩展按一定规律排列的表达式数据
        /// </summary>
        public IEnumerable<FRcjMaterialMasterFormual> FRcjMaterialMasterFormuals
        {
            get
            {
                return _dbConn.Table<FRcjMaterialMasterFormual>();
            }
        }

        public IEnumerable<FAssortConvert> FAssortConvertItems
        {
            get
            { return _dbConn.Table<FAssortConvert>(); }
        }

        /// <summary>
        /// 材料价格数据
        /// </summary>
        public IEnumerable<RcjMaterialPrice> RcjMaterialPrices
        {
            get
            {
                // Taken once with ToList, so rows written by a later Save do not appear here for
                // the life of this instance; the same holds for the limit prices and DfsParameter
                // below.
                return _RcjMaterialPrice ?? (_RcjMaterialPrice = _dbConn.Table<RcjMaterialPrice>().ToList());
            }
        }

        /// <summary>
        /// 报表文件数据
        /// </summary>
        public IEnumerable<FReportTemplate> ReportTemplates
        {
            get
            {
                return _dbConn.Table<FReportTemplate>();
            }
        }

        public IEnumerable<FReportBody> FReportBodys
        {
            get
            {
                return _dbConn.Table<FReportBody>();
            }
        }

        /// <summary>
        /// 材料限价数据
        /// </summary>
        public IEnumerable<RcjMaterialLimitPrice> RcjMaterialLimitPrices
        {
            get
            {
                return _RcjMaterialLimitPrice ?? (_RcjMaterialLimitPrice = _dbConn.Table<RcjMaterialLimitPrice>().ToList());
            }
        }

        /// <summary>
        /// DfsParameter
        /// </summary>
        public IEnumerable<ZALRIZA.AppBase.Model.WandH.DfsParameter> DfsParameter
        {
            get
            {
                return _DfsParameter ?? (_DfsParameter = _dbConn.Table<ZALRIZA.AppBase.Model.WandH.DfsParameter>().ToList());
            }
        }
        #endregion TableDefine
        /// <summary>
        /// 加载数据表
        /// </summary>
        protected override void LoadTables()
        {
            // Each table is read in full and handed to the cache. With recursive: false,
            // SQLiteNetExtensions fills only the direct relationships of each row. Report
            // templates are sorted by ODR before caching, so cache order follows ODR.
            Cache.AddList<FACTem>(_dbConn.GetAllWithChildren<FACTem>(recursive: false).ToList());
            Cache.AddList<FACTemplate>(_dbConn.GetAllWithChildren<FACTemplate>(recursive: false).ToList());
            Cache.AddList<FeeTemDeploy>(_dbConn.GetAllWithChildren<FeeTemDeploy>(recursive: false).ToList());
            Cache.AddList<FeeTemArgs>(_dbConn.GetAllWithChildren<FeeTemArgs>(recursive: false).ToList());
            Cache.AddList<FacFee>(_dbConn.GetAllWithChildren<FacFee>(recursive: false).ToList());
            Cache.AddList<FacFeeItem>(_dbConn.GetAllWithChildren<FacFeeItem>(recursive: false).ToList());
            Cache.AddList<FacFeeTemplateMid>(_dbConn.GetAllWithChildren<FacFeeTemplateMid>(recursive: false).ToList());
            Cache.AddList<FReportTemplate>(_dbConn.GetAllWithChildren<FReportTemplate>(recursive: false).OrderBy(m => m.ODR).ToList());
            Cache.AddList<FReportBody>(_dbConn.GetAllWithChildren<FReportBody>(recursive: false).ToList());
            Cache.AddList<RcjMaterialLimitPrice>(_dbConn.Table<RcjMaterialLimitPrice>().ToList());
            Cache.AddList<RcjMaterialPrice>(_dbConn.Table<RcjMaterialPrice>().ToList());
            Cache.AddList<FRcjMaterialMasterFormual>(_dbConn.Table<FRcjMaterialMasterFormual>().ToList());
            Cache.AddList<FAssortConvert>(_dbConn.Table<FAssortConvert>().ToList());
            Cache.AddList<FDfsParameter>(_dbConn.Table<FDfsParameter>().ToList());
        }

        /// <summary>
        /// 创建数据表
        /// </summary>
        protected override void CreateTables()
        {
            // sqlite-net CreateTable creates a missing table and adds missing columns to an
            // existing one, so this runs on every open without dropping stored rows.
            _dbConn.CreateTable<FACTem>();
            _dbConn.CreateTable<FACTemplate>();
            _dbConn.CreateTable<FeeTemDeploy>();
            _dbConn.CreateTable<FeeTemArgs>();
            _dbConn.CreateTable<FacFee>();
            _dbConn.CreateTable<FacFeeItem>();
            _dbConn.CreateTable<FacFeeTemplateMid>();
            _dbConn.CreateTable<ManualAre>();
            _dbConn.CreateTable<FReportTemplate>();
            _dbConn.CreateTable<ReportBody>();
            _dbConn.CreateTable<RcjMaterialLimitPrice>();
            _dbConn.CreateTable<RcjMaterialPrice>();
            _dbConn.CreateTable<FRcjMaterialMasterFormual>();
            _dbConn.CreateTable<FAssortConvert>();
            _dbConn.CreateTable<FDfsParameter>();
        }

        #region UCrub

        public override void Create(object value)
        {
            // A RollbackItem carries the model in Value: the model is what gets cached, while the
            // notification carries the wrapper and its DataType. Any other value is cast directly.
            // Both paths give a missing ID a new value from GenerateCode.GuidMumber before
            // caching. If the value is not an AModel, the as cast yields null and the ID
            // assignment throws NullReferenceException.
            if (value is RollbackItem a)
            {
                var m = a.Value as AModel;
                m.ID = m.ID ?? GenerateCode.GuidMumber;
                dbCache.Add<AModel>(m);
                NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Created, a, a.DataType, value));
            }
            else
            {
                AModel m = value as AModel;
                m.ID = m.ID ?? GenerateCode.GuidMumber;
                dbCache.Add<object>(value);
                NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Created, value));
            }
        }

        public override void Update<T>(T value)
        {
            // RollbackItemValue gives the object to act on. The notification uses that object's
            // runtime type, not T.
            var item = RollbackItemValue(value);
            dbCache.Update(item);
            dbCache.GetChildrenUnionParent(item, false);
            NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Updated, item, item.GetType(), null));
        }

        public override void Delete<T>(T value)
        {
            var item = RollbackItemValue(value);
            // The cache removes the item; the database row stays until the next Save of its type
            // deletes it.
            dbCache.Delete(item, true);
            NotifyExtensions.CrudNotify(CrudNotifyData.Create(Notify.Operation.Removed, item, item.GetType()));
        }

        #endregion

        public override void Save<T>()
        {
            // A three-way diff by ID between database rows and cached rows. Example: table IDs
            // {A,B} and cache IDs {B,C} give A deleted, B updated and C inserted.
            var dbs = _dbConn.Table<T>().ToList();
            var caches = Cache.Items<T>().ToList();
            var cache_ids = caches.Select(m => m.ID);
            var table_ids = dbs.Select(m => m.ID);
            // These sequences are deferred but built over lists already taken above, so running
            // the delete first does not change which rows count as updates or inserts.
            var deletes = dbs.Where(f => !cache_ids.Contains(f.ID));
            var unInserts = caches.Where(f => !table_ids.Contains(f.ID));
            var updates = caches.Where(f => table_ids.Contains(f.ID));

            // Deletes run first, then updates, then inserts; the true argument runs each update
            // and insert batch in its own transaction.
            _dbConn.DeleteAll(deletes);
            _dbConn.UpdateAll(updates, true);
            _dbConn.InsertAll(unInserts, true);
        }

        #region TypeKind YZSimpleType

        // 2021-09-30 15:05:59 保存所有的表
        public override void SaveAll()
        {
            // Each Save<T> diffs and writes one table independently of the others.
            this.Save<FACTem>();
            this.Save<FACTemplate>();
            this.Save<FeeTemArgs>();
            this.Save<FeeTemDeploy>();
            this.Save<FacFee>();
            this.Save<FacFeeItem>();
            this.Save<FacFeeTemplateMid>();
            this.Save<FReportTemplate>();
            this.Save<FReportBody>();
            this.Save<RcjMaterialLimitPrice>();
            this.Save<RcjMaterialPrice>();
            this.Save<FRcjMaterialMasterFormual>();
            this.Save<FAssortConvert>();
            this.Save<FDfsParameter>();
        }
        #endregion 标识

        /// <summary>
        /// 获取费率选项配置
        /// </summary>
        /// <param name="chrose_deploy_id"></param>
        /// <returns></returns>
        public FeeRatioOptionConfig GetRatioOptionConfig(string chrose_deploy_id)
        {
            // First throws InvalidOperationException if the chosen ID, or the parent named by its
            // PID, is missing. The chosen row must be a child whose PID points to the option row.
            // Example: item "x" with PID "p" gives OptionID "p" and ItemID "x". Lookups go through
            // FeeTemDeploy and so read the database, not the cache.
            var chrose = this.FeeTemDeploy.First(m1 => m1.ID == chrose_deploy_id);
            var option_deploy = this.FeeTemDeploy.First(m => m.ID == chrose.PID);
            var rlt = new FeeRatioOptionConfig()
            {
                OptionID = option_deploy.ID,
                OptionName = option_deploy.Name,
                Type = option_deploy.TypeEx,
                ItemID = chrose.ID,
                ItemName = chrose.Name,
                ItemValue = chrose.Value,
            };
            return rlt;
        }

        /// <summary>
        /// 默认报表被写如的数据行
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ReportBody> DefaultReportBody(string templateid, string groupid)
        {
            // Copies each body row of templateid into a new ReportBody, keeping ID and PID but
            // setting Template_ID to groupid. The rows are returned in ODR order. The result is
            // deferred and filters the whole FReportBody table in memory each time it is
            // enumerated.
            var buff = this.FReportBodys.Where(m => m.Template_ID == templateid).Select(m => new ReportBody()
            {
                ID = m.ID,
                Doc = m.Doc,
                IsReport = m.IsReport,
                Name = m.Name,
                ODR = m.ODR,
                ProjectX = m.ProjectX,
                Properties = m.Properties,
                Template_ID = groupid,
                Thumbnail = m.Thumbnail,
                PID = m.PID,
            }).OrderBy(m => m.ODR);
            return buff;
        }

        public void DefaultDfsStation(SQLite.SQLiteConnection Conn)
        {
            // Writes one station for each of Electric, Wind and Water through the given
            // connection, not through _dbConn.
            _CreateDfsStation(Conn, MMMSA.Electric);
            _CreateDfsStation(Conn, MMMSA.Wind);
            _CreateDfsStation(Conn, MMMSA.Water);
        }
        private void _CreateDfsStation(SQLite.SQLiteConnection Conn, MMMSA mMMSA)
        {
            // The name wraps the enum member's DescriptionAttribute text in "供" and "点". A member
            // without that attribute makes the as cast null, and reading Description then throws.
            // Ratio starts at 100.
            var station = new DfsStation()
            {
                ID = GenerateCode.GuidMumber,
                Name = "供" + (mMMSA.GetType().GetField(mMMSA.ToString()).GetCustomAttribute(typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute).Description + "点",
                Type = mMMSA,
                Ratio = 100
            };
            // Reads parameter templates through the static Instance, not this, so Factor must have
            // run. Matching templates are copied with fresh IDs and tied to the new station
            // through DFS_Station_ID.
            var ParameterCopy = Instance.DfsParameter.Where(m => m.Type == mMMSA).Select(m => new ZALRIZA.AppBase.Model.WandH.DfsParameter()
            {
                ID = GenerateCode.GuidMumber,
                DFS_Station_ID = station.ID,
                Name = m.Name,
                ODR = m.ODR,
                Type = m.Type,
                Value = m.Value,
                DisplayName = m.DisplayName,
            }).ToList();
            // The station row is inserted before the parameters that refer to it.
            Conn.Insert(station);
            Conn.InsertAll(ParameterCopy);
        }

        /// <summary>
        /// modelType is ignored; each call returns a new value from GenerateCode.GuidMumber.
        /// </summary>
        public override string NewID(Type modelType = default)
        {
            return GenerateCode.GuidMumber; 
        }

        public override bool TryNewID<T>(ref string newId)
        {
            // Never fails; newId is always overwritten.
            newId = GenerateCode.GuidMumber;
            return true;
        }
    }
}
