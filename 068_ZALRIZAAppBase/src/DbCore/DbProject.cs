/*
 * Keeps a project in a SQLite file and mirrors its rows in the in-memory dbCache, which is the
 * working copy during editing. LoadProject must run first: it creates the tables, fills the cache,
 * points the shared config manager at this project and then builds the helper managers. Create,
 * Update and Delete change only the cache, recompute dependent calculations and send a CRUD
 * notification. SaveAll writes the cache back one table at a time by comparing IDs. CreateProject
 * seeds a new file from the foundation database and then disposes the connections.
 */
using SQLite;
using SQLiteNetExtensions.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Notify;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.Calculate;
using System.IO;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DbCore
{
    public class DbProject : DbBase
    {
        /// <summary>
        /// Used as the ID of the default report group and of the master inventory row that
        /// CreateProject inserts.
        /// </summary>
        public const string MasterID = "1000000000000001";
        public const string 不取费不取税 = "10220";
        private DbFoundAdv _DbFoundAdv;
        public DbFoundAdv DbFoundAdv {
            get {
                return _DbFoundAdv;
            }
            set {
                _DbFoundAdv = value;
            }
        }

        public ProjectInfo PInfo { get; set; }

        /// <summary>
        /// Nothing is stored here: each read returns the config manager's current config, which
        /// LoadProject binds to this project through SetProject.
        /// </summary>
        public ProjectConfig PConfig { get { return PConfigManager.Instance.PConfig; } }

        /// <summary>
        /// 费用模板管理器
        /// </summary>
        public FeeTemplateManager FeeTemplateManager { get; private set; }
        /// <summary>
        /// 材料主材料与材料计算公式
        /// </summary>
        public RcjMaterialMasterFormualManager MaterFormulaManage { get; private set; }
        /// <summary>
        /// 子目换算
        /// </summary>
        public AssortConvertTemplateManager AssortConvertManager { get; private set; }

        public ProjectRowFromDbFoundAdv ConvertDbFoundAdv { get; private set; }

        public Calculates Calculates { get; set; } = new Calculates();

        /// <summary>
        /// 定额设置
        /// </summary>
        public DFSMaterialManager DFSMaterialManager { get; private set; }
        /// <summary>
        /// 编辑Xml内容
        /// </summary>
        public EdiXmlContent EdiXmlContent { get; private set; }
        public DbProject(string dbPath) : base(dbPath)
        {
        }

        /// <summary>
        /// CreateTables must precede LoadTables so every Table&lt;T&gt; query finds its table.
        /// </summary>
        public void LoadProject()
        {
            CreateTables();
            LoadTables();
            PConfigManager.Instance.SetProject(this);

            // Read under the full type name, which is the key LoadTables uses to register
            // ProjectInfo.
            PInfo = dbCache.Item<ProjectInfo>(typeof(ProjectInfo).FullName);
            
            FeeTemplateManager = new FeeTemplateManager(this);
            MaterFormulaManage = new RcjMaterialMasterFormualManager(this);
            AssortConvertManager = new AssortConvertTemplateManager(this);
            ConvertDbFoundAdv = new ProjectRowFromDbFoundAdv(this);
            DFSMaterialManager = new DFSMaterialManager(this);
            DataRecort = new DataViewRecort(this);
            EdiXmlContent = this.LoadConfig<EdiXmlContent>() ?? new EdiXmlContent();
            // Built last because it reads FoundationDBName through PConfig, which is reached via
            // the manager bound by SetProject above.
            _DbFoundAdv = new DbFoundAdv(Path.Combine(AppDir.ResourceFounDLL, PConfig.FoundationDBName));
        }

        /// <summary>
        /// Each foundation table is copied in its own transaction, so a failure in one insert
        /// leaves the earlier tables filled.
        /// </summary>
        public void CreateProject(string DbPath, ProjectConfig config, ProjectInfo proInfo)
        {
            CreateTables();
            DbFoundAdv dbFoundAdv = new DbFoundAdv(Path.Combine(AppDir.ResourceFounDLL, config.FoundationDBName));
            Conn.InsertAll(dbFoundAdv.InitRcjManual(), runInTransaction: true);
            Conn.InsertAll(dbFoundAdv.InitRcjMaterial(), runInTransaction: true);
            Conn.InsertAll(dbFoundAdv.InitRcjBasePrice(), runInTransaction: true);
            Conn.InsertAll(dbFoundAdv.InitProjSemi(), runInTransaction: true);

            #region 初始化默认数据
            Conn.Insert(new ReportGroup { ID = MasterID, Name = "默认组" });
            Conn.Insert(new InvDetail { ID = MasterID, Name = proInfo.ProjectName, ODR = 0, InvType = InvDetail.INVType.InvMaster, AllowDelete = false });
            #endregion

           
            DbFactorSetting.Instance.DefaultDfsStation(Conn);
            this.SaveConfig<ProjectConfig>(config);
            this.SaveConfig<ProjectInfo>(proInfo);

            // The instance's Conn is disposed here, along with the foundation connection.
            Conn.Dispose();
            dbFoundAdv.Conn.Dispose();

        }


        #region 增、删、改、查，通知
        /// <summary>
        /// 添加Model
        /// </summary>
        /// <param name="value"></param>
        public override void Create(object value)
        {
            if (value is RollbackItem rbi)
            {
                AModel m = rbi.Value as AModel;
                // An ID that is already set is kept, so a restored item returns under its earlier
                // ID. Only a null ID gets a new one for the model's type.
                m.ID = m.ID ?? NewID(m.GetType());
                dbCache.Add(m);
                // The notification carries the rollback item and its DataType, with the original
                // value passed as the tag.
                CrudNotifyData cud = CrudNotifyData.Create(Operation.Created, rbi, rbi.DataType, value);
                cud.CrudNotify();
            }
            else
            {
                (value as AModel).ID = (value as AModel).ID ?? NewID(value.GetType());
                dbCache.Add(value);
                // Plain models notify with a null tag and no explicit type.
                CrudNotifyData cud = CrudNotifyData.Create(Operation.Created, value, tag: null);
                cud.CrudNotify();
            }
        }
        /// <summary>
        /// The value may be a RollbackItem, so it is unwrapped first. The cache is updated and
        /// parent and child links are refreshed before recalculation, and the notification goes out
        /// last so listeners see the recomputed values.
        /// </summary>
        public override void Update<T>(T value)
        {
            AModel m = RollbackItemValue(value);
            dbCache.Update(m);
            dbCache.GetChildrenUnionParent<T>(value, false);

            DbProjectUpdate.UpdateCalculateItem(this, m);

            CrudNotifyData cud = CrudNotifyData.Create(Operation.Updated, m, m.GetType(), null);
            cud.CrudNotify();
        }
        public override void Delete<T>(T value)
        {
            AModel m = RollbackItemValue(value);
            dbCache.Delete(m,true);
            // Dependent calculations are cleared only after the row has left the cache.
            DbProjectUpdate.DeleteUnionCalculate(this,m);
            CrudNotifyData cud = CrudNotifyData.Create(Operation.Removed, m, m.GetType(), null);
            cud.CrudNotify();
        }
        #endregion

        /// <summary>
        /// Reconciles one table with the cache by ID. For example, table {A,B} and cache {B,C}
        /// give: delete A, update B, insert C. Rows held in both places are overwritten from the
        /// cache.
        /// </summary>
        public override void Save<T>()
        {
            //数据库
            List<T> table_data = _dbConn.Table<T>().ToList();
            //缓存
            List<T> cache_data = dbCache.Items<T>().ToList();
            var cache_ids = cache_data.Select(m => m.ID);
            var table_ids = table_data.Select(m => m.ID);
            var table_except = table_data.Where(f => !cache_ids.Contains(f.ID));
            var cache_except = cache_data.Where(f => !table_ids.Contains(f.ID));
            //缓存与表相同数据
            var same = cache_data.Where(f => table_ids.Contains(f.ID));
            // The three ID sets come from lists read before any write, so the order of delete,
            // update and insert does not change which rows fall in each set.
            _dbConn.DeleteAll(table_except);
            _dbConn.UpdateAll(same,true);
            _dbConn.InsertAll(cache_except, true);
        }
        /// <summary>
        /// Each type saved here needs a table from CreateTables, or Table&lt;T&gt; has nothing to
        /// query.
        /// </summary>
        public override void SaveAll()
        {
            Save<InvDetail>();
            Save<InvFound>();
            Save<InvFoundItem>();
            Save<InvCost>();

            Save<RcjManual>();
            Save<RcjMaterial>();
            Save<RcjMaterialTransport>();
            Save<RcjMaterialMasterFormual>();
            Save<RcjMachine>();
            Save<RcjMachineDetail>();
            Save<RcjBasePrice>();
            
            Save<ProjAssort>();
            Save<ProjAssortDetail>();
            Save<AssortConvert>();
            
            Save<SemiUnivalent>();
            Save<SemFound>();
            Save<SemFoundItem>();

            Save<RcjDayWork>();
            Save<DfsStation>();
            Save<DfsMachine>();
            Save<DfsParameter>();
            Save<DynamicField>();

            Save<ReportBody>();
            Save<ReportGroup>();
            Save<ReportLinkSheet>(); 

            Save<Fee>();
            Save<FeeItem>();
            Save<FeeTemplateMid>();

            #region 配置参数
            // Configs are written after the tables, and EdiXmlContent and the fee templates are
            // written last.
            this.SaveConfig<ProjectConfig>(PConfig);
            this.SaveConfig<ProjectInfo>(PInfo );
            #endregion

            this.SaveConfig<EdiXmlContent>(EdiXmlContent);
            FeeTemplateManager.Save();
        }
        /// <summary>
        /// SQLite-net's CreateTable creates a missing table or adds missing columns to an existing
        /// one, so this runs for both new and existing files.
        /// </summary>
        protected override void CreateTables()
        {
            _dbConn.CreateTable<ProCofnig>();
            _dbConn.CreateTable<DfsStation>();
            _dbConn.CreateTable<DfsMachine>();
            _dbConn.CreateTable<DfsParameter>();
            _dbConn.CreateTable<DynamicField>();

            _dbConn.CreateTable<ReportBody>();
            _dbConn.CreateTable<ReportGroup>();
            _dbConn.CreateTable<ReportLinkSheet>();

            _dbConn.CreateTable<RcjManual>();
            _dbConn.CreateTable<RcjMaterial>();
            _dbConn.CreateTable<RcjMachine>();
            _dbConn.CreateTable<RcjMachineDetail>();
            _dbConn.CreateTable<RcjMaterialTransport>();
            _dbConn.CreateTable<RcjMaterialMasterFormual>();
            _dbConn.CreateTable<RcjDayWork>();
            _dbConn.CreateTable<RcjBasePrice>();
          
            _dbConn.CreateTable<InvDetail>();
            _dbConn.CreateTable<InvFound>();
            _dbConn.CreateTable<InvFoundItem>();
            _dbConn.CreateTable<InvCost>();

            _dbConn.CreateTable<SemiUnivalent>();
            _dbConn.CreateTable<SemFound>();
            _dbConn.CreateTable<SemFoundItem>();

            _dbConn.CreateTable<ProjAssort>();
            _dbConn.CreateTable<ProjAssortDetail>();
            _dbConn.CreateTable<AssortConvert>();

            _dbConn.CreateTable<Fee>();
            _dbConn.CreateTable<FeeItem>();
            _dbConn.CreateTable<FeeTemplateMid>();
        }

        /// <summary>
        /// Types loaded through ReadDbToCache are given the cache as well. Keep the present order
        /// if you move lines, because it sets the sequence in which rows reach the cache.
        /// </summary>
        protected override void LoadTables()
        {
            dbCache.AddList(_dbConn.Table<DynamicField>().ToList());


            //项目配置文件一定存在
            ProjectInfo proInfo = this.LoadConfigNullUseDefalut<ProjectInfo>(new ProjectInfo().Default);
            // This is the key that LoadProject later reads PInfo from.
            DbCache.Instance.ObjCache.AddKvItem( typeof(ProjectInfo).FullName,proInfo);


            dbCache.AddList(_dbConn.Table<Fee>().ToList());
            dbCache.AddList(_dbConn.Table<FeeItem>().ToList());
            dbCache.AddList(_dbConn.Table<FeeTemplateMid>().ToList());

            dbCache.AddList(_dbConn.Table<RcjManual>().ToList());
            dbCache.AddList(_dbConn.Table<RcjMaterial>().ToList());

            dbCache.AddList(ReadDbToCache.GetAllWithChildren<RcjMaterialTransport>(_dbConn, dbCache));
            dbCache.AddList(_dbConn.Table<RcjMaterialTransport>().ToList());
            dbCache.AddList(_dbConn.Table<RcjMaterialMasterFormual>().ToList());

            dbCache.AddList(_dbConn.Table<RcjDayWork>().ToList());
            dbCache.AddList(_dbConn.Table<DfsMachine>().ToList());//加载机械工作档案
            dbCache.AddList(_dbConn.Table<DfsParameter>().ToList());//加载机械档案参数列表
            dbCache.AddList(_dbConn.Table<DfsStation>().ToList());//加载工作站列表
            dbCache.AddList(_dbConn.Table<RcjBasePrice>().ToList());

            dbCache.AddList(ReadDbToCache.GetAllWithChildren<RcjMachine>(_dbConn, dbCache));
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<RcjMachineDetail>(_dbConn, dbCache));

            //子目 
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<ProjAssort>(_dbConn, dbCache));
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<ProjAssortDetail>(_dbConn, dbCache));
            dbCache.AddList(_dbConn.Table<AssortConvert>().ToList());

            dbCache.AddList(ReadDbToCache.GetAllWithChildren<SemiUnivalent>(_dbConn, dbCache));
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<SemFound>(_dbConn, dbCache));
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<SemFoundItem>(_dbConn, dbCache));


            // The inventory rows are sorted by ascending ODR before they are cached, so the cache
            // receives them in that order.
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<InvDetail>(_dbConn, dbCache).OrderBy(m => m.ODR).ToList());
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<InvFound>(_dbConn, dbCache).OrderBy(m => m.ODR).ToList());
            dbCache.AddList(ReadDbToCache.GetAllWithChildren<InvFoundItem>(_dbConn, dbCache).OrderBy(m => m.ODR).ToList());
            dbCache.AddList(_dbConn.Table<InvCost>().ToList());


            dbCache.AddList(_dbConn.Table<ReportBody>().OrderBy(m => m.ODR).ToList());
            dbCache.AddList(_dbConn.Table<ReportGroup>().OrderBy(m => m.ODR).ToList());
            dbCache.AddList(_dbConn.Table<ReportLinkSheet>().OrderBy(m => m.ODR).ToList());
        }

        /// <summary>
        /// Returns 4 only when the code classifies as Semi and SemiISMahcine is on; every other
        /// case returns GljTtype unchanged. For example, a Semi code with type 2 gives 4 when the
        /// flag is on and 2 when it is off.
        /// </summary>
        public int SemiIsMahicne(string UCode, int GljTtype)
        {
            //非预设条件下
            if (UCode.GetRowMMMSA() == MMMSA.Semi)
            {
                if (PConfig.SemiISMahcine)
                    return 4;
                else
                    return GljTtype;
            }
            else
                return GljTtype;
        }

        /// <summary>
        /// ID generation is delegated to ModelIdFactor, keyed by the model type.
        /// </summary>
        public override string NewID(Type modelType = null)
        {
            return ModelIdFactor.NewID(modelType);
        }

        public override bool TryNewID<T>(ref string newId)
        {
            return ModelIdFactor.TryNewID<T>(ref newId);
        }


        #region 费用计算公式
        /// <summary>
        /// 定额与半成品系数替换
        /// </summary>
        /// <param name="m"></param>
        /// <param name="cf"></param>
        public void ChangeCoefficient(InvFound m, Coefficient cf)
        {
            // The InvFound overload only copies the three coefficients; the SemFound overload also
            // rewrites its child formulas.
            m.ManualNum = cf.NumManual;
            m.MaterialNum = cf.NumMaterial;
            m.MachineNum = cf.NumMachine;
        }
        public void ChangeCoefficient(SemFound m, Coefficient cf)
        {
            m.ManualNum = cf.NumManual;
            m.MaterialNum = cf.NumMaterial;
            m.MachineNum = cf.NumMachine;
            // Each child keeps or replaces its formula according to SetCoefficientFormula.
            m.Childs.ToList().ForEach(mm =>
            {
                mm.ChangeFormula = SetCoefficientFormula(mm.Unit, mm.GljType, cf, mm.ChangeFormula);
            });
        }
        /// <summary>
        /// A row whose unit is "%", or whose GljType is not one of the three listed, keeps its
        /// formula. For example, a 材料 row with unit "m" gets FormulaMaterial, while the same row
        /// with unit "%" keeps ChangeFormula.
        /// </summary>
        public string SetCoefficientFormula(string Unit,GljType GljType, Coefficient cf, string ChangeFormula)
        {
            if(!Unit.Equals("%"))
            {
                switch (GljType)
                {
                    case GljType.人工: return cf.FormulaManual;
                    case GljType.材料: return cf.FormulaMaterial;
                    case GljType.机械: return cf.FormulaMachine;
                }             
            }
            return ChangeFormula;
        }
        /// <summary>
        /// 移除费用中公式数据
        /// </summary>
        public void ClearFeeFormula()
        {
            // These are the InvDetail keys that have at least one InvFound. A detail with several
            // InvFound rows appears once per row, which does not change the Contains test below.
            var inv = dbCache.ItemKeys<InvDetail>().Join(
                dbCache.Items<InvFound>(),
                 f => f,
                b => b.INV_Detail_ID,
                (f, b) => f).ToArray();
            var semi = dbCache.ItemKeys<SemiUnivalent>();
            var ids = inv.Concat(semi);
            // A FeeFormula survives only if its key matches such an InvDetail or a SemiUnivalent.
            // For example, with D1 owning InvFound rows and D2 owning none, D1's formula stays and
            // D2's is removed.
            dbCache.ItemKeys<FeeFormula>().Where(m => !ids.Contains(m)).ToList().ForEach(m =>
            {
                dbCache.Remove(typeof(FeeFormula),m);
            });
            
        }


        #endregion
        /// <summary>
        /// Fee 字典中的标识【参与预览显示】
        /// </summary>
        public static string[] FeeDicCodes {
            get {
                return DbCache.Instance.Items<Fee>().Select(m => m.DIC_Code).ToArray();
            }
        }
        /// <summary>
        /// Returns false for a null or empty code, or when no cached Fee has that DIC_Code.
        /// Otherwise fee is the first Fee whose DIC_Code matches.
        /// </summary>
        public static bool TryGetFee(string code, out Fee fee)
        {
            fee = null;
            if (string.IsNullOrEmpty(code)) return false;
            //字典中存在
            if (FeeDicCodes.Contains(code))
            {
                fee = DbCache.Instance.Items<Fee>(m => m.DIC_Code == code).FirstOrDefault();
            }
            return fee != null;
        }
    }
}
