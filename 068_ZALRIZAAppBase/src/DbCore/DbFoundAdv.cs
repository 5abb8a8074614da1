/*
 * Reads one SQLite database of base data and shapes its rows for budget editing. The constructor
 * opens the connection, and each table is reached through lazily created properties. Some
 * properties cache a reusable TableQuery that reads the table again on every enumeration, while
 * others cache a list that is loaded once and never refreshed. Query methods build on these
 * properties: they find rations under a tree node by matching code prefixes, build a combined view
 * that is used to rename ration details, and walk ancestors by parent ID. The Init methods copy
 * table rows into new project objects with default values.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using Prism.Ioc;
using SQLite;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Model;

namespace ZALRIZA.AppBase.DbCore
{
    public class DbFoundAdv : SQBase
    {
        #region 渲染集合
        /// <summary>
        /// Backing caches for the lazy properties below. Null means a cache is not yet loaded, and
        /// once a cache is set it is kept for the life of the instance.
        /// </summary>
        private IEnumerable<UFoundationTreeRationDetail> _UFoundationTreeRationDetail;
        private IEnumerable<UFoundationTreeUnionRation> _UFoundationTreeUnionRation;
        private IEnumerable<UFoundationTreeUnionRation> _UFoundationRation;

        private TableQuery<UManual> _UManual;
        private TableQuery<FQT> _FQT;

        private List<UMachine> _UMachine;
        private List<RcjMachine> _RcjMachine;
        private TableQuery<UMachineDetail> _UMachineDetail;
        private TableQuery<UMaterial> _UMaterial;
        private TableQuery<USemi> _USemi;
        private TableQuery<UAssort> _UAssort;
        private TableQuery<UAssortDetail> _UAssortDetail;
        private TableQuery<UAssortTree> _UAssortTree;

        private IEnumerable<RCJAUnionlView> _RCJAUnionView;
        #endregion
        public string DbFillName => Path.GetFileName(dbPath);
        /// <summary>
        /// Opens the connection at once, so every property and query below can use _dbConn as soon
        /// as the object exists.
        /// </summary>
        public DbFoundAdv(string dbPath) : base(dbPath)
        {
            CreateDbConn(dbPath);
        }

        /// <summary>
        /// 定额表
        /// </summary>
        public IEnumerable<UFoundationTreeRationDetail> GetRationDetailByCodeUnionName(string UCode)
        {
            // Delegates to DetailNameUnionToProject, so the returned details also carry names
            // copied from the combined view.
            return DetailNameUnionToProject(UCode);
        }

        #region 定额所需数据读取
        /// <summary>
        /// Each of these properties always returns the same TableQuery object. A TableQuery runs
        /// its query again each time it is enumerated, so these properties reflect the current
        /// table contents.
        /// </summary>
        public TableQuery<UManual> UManual => _UManual ?? (_UManual = _dbConn.Table<UManual>());
        public TableQuery<FQT> FQT => _FQT ?? (_FQT = _dbConn.Table<FQT>());

        /// <summary>
        /// Loaded into a list on first use, so later changes to the table are not seen by this
        /// instance.
        /// </summary>
        public List<UMachine> UMachine => _UMachine ?? (_UMachine = _dbConn.Table<UMachine>().ToList());
        /// <summary>
        /// Mapped from the cached UMachine list through the shared mapper and then cached, so the
        /// mapping runs only once.
        /// </summary>
        public List<RcjMachine> RcjMachine => _RcjMachine ?? (_RcjMachine = ProjectBase.Instance.Mapper.Map<List<UMachine>, List<RcjMachine>>(UMachine).ToList());
        public TableQuery<UMachineDetail> UMachineDetail => _UMachineDetail ?? (_UMachineDetail = _dbConn.Table<UMachineDetail>());

        public TableQuery<UMaterial> UMaterial => _UMaterial ?? (_UMaterial = _dbConn.Table<UMaterial>());
        public TableQuery<USemi> USemi => _USemi ?? (_USemi = _dbConn.Table<USemi>());

        public TableQuery<UAssort> UAssort => _UAssort ?? (_UAssort = _dbConn.Table<UAssort>());
        public TableQuery<UAssortDetail> UAssortDetail => _UAssortDetail ?? (_UAssortDetail = _dbConn.Table<UAssortDetail>());
        public TableQuery<UAssortTree> UAssortTree => _UAssortTree ?? (_UAssortTree = _dbConn.Table<UAssortTree>());

        /// <summary>
        /// Loaded once. DetailNameUnionToProject renames the objects in this list, so those name
        /// changes stay in this cache.
        /// </summary>
        public IEnumerable<UFoundationTreeRationDetail> UFoundationTreeRationDetail => _UFoundationTreeRationDetail ??
                                 (_UFoundationTreeRationDetail = _dbConn.Table<UFoundationTreeRationDetail>().ToList());

        public IEnumerable<UFoundationTreeUnionRation> UFoundationTreeUnionRation => _UFoundationTreeUnionRation ??
                                (_UFoundationTreeUnionRation = _dbConn.Table<UFoundationTreeUnionRation>().ToList());

        /// <summary>
        /// Holds the rows of the cached tree list whose Type is "Ration", filtered once.
        /// </summary>
        public IEnumerable<UFoundationTreeUnionRation> UFoundationRation => _UFoundationRation ??
                       (_UFoundationRation = UFoundationTreeUnionRation.Where(m => m.Type == "Ration").ToList());
        #endregion

        //方法
        #region 定额视图

        /// <summary>
        /// 通过结构节点，获取符合结构下的所有定额
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public IEnumerable<UFoundationTreeUnionRation> QueryTreeRation_ID_PID(UFoundationTreeUnionRation parent)
        {
            // Returns true when c starts with p, and an empty or null parent code matches nothing.
            // Example: p "01" matches c "01" and "0103", but not "0201" or "0".
            Func<string, string, bool> sub = (p, c) => {
                if (string.IsNullOrEmpty(p))
                    return false;
                return c.Length >= p.Length ? c.Length >= p.Length ? c.Substring(0, p.Length) == p : false : false; 

            };
            // Collects the IDs of the parent and of every node whose tree code lies below it, then
            // returns the Ration rows whose PID is among those IDs. The ID array is built here,
            // but the final filter runs lazily over the cached list.
            var ids = UFoundationTreeUnionRation.Where(m => sub(parent.TreeCode, m.TreeCode)).Select(m => m.ID).ToArray();
            return UFoundationTreeUnionRation.Where(m => m.Type == "Ration" && ids.Contains(m.PID));

        }

        /// <summary>
        /// 定额表
        /// </summary>
        public IEnumerable<UFoundationTreeRationDetail> DetailNameUnionToProject(string UCode)
        {
            // Keeps the details for the given ration code, pairs each one with every combined-view
            // entry, and keeps the pairs where UDetailCode equals the entry ID. It then copies the
            // entry's Name onto the detail. Details without a match are dropped, and a detail that
            // matches several entries comes out once per match. The renaming happens only when the
            // result is enumerated, and the cost grows with both counts.
            return UFoundationTreeRationDetail.Where(m => m.FoundationTreeRationUCode == UCode)
                .SelectMany(f => RCJAUnionView, (f, a) => new
                {
                    f,a
                }).Where(a => a.f.UDetailCode == a.a.ID)
                .Select( a => new { f = a.f, Name = a.f.Name = a.a.Name })
                .Select(a => a.f);

                 
        }

        public IEnumerable<RCJAUnionlView> RCJAUnionView
        {
            get
            {
                // Built once with a null argument and then cached as a list.
                return _RCJAUnionView ?? (_RCJAUnionView = GetRCJAUnionView(null).ToList());
            }
        }
        public IEnumerable<RCJAUnionlView> GetRCJAUnionView(string UCode)
        {
            // Projects six tables into one shape. Machine and FQT rows keep their own Price and
            // the other rows get 0. LimitPrice is 0 for every row, and material, semi and assort
            // rows get an empty Memo.
            var manual = UManual.Select(f => new RCJAUnionlView()
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = 0,
                LimitPrice = 0,
                Memo = f.Memo
            });
            var material = UMaterial.Select(f => new RCJAUnionlView()
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = 0,
                LimitPrice = 0,
                Memo = ""
            });

            var machine = UMachine.Select(f => new RCJAUnionlView()
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = f.Price,
                LimitPrice = 0,
                Memo = f.Memo
            });

            var semi = USemi.Select(f => new RCJAUnionlView()
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = 0,
                LimitPrice = 0,
                Memo = ""
            });

            var assot = UAssort.Select(f => new RCJAUnionlView()
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = 0,
                LimitPrice = 0,
                Memo = ""
            });

            var fqt = FQT.Select(f => new RCJAUnionlView()
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = f.Price,
                LimitPrice = 0,
                Memo = f.Memo
            });

            // Union drops entries that compare equal under RCJAUnionlView's equality and keeps the
            // first occurrence, following the order given here.
            return manual.Union(material).Union(machine).Union(semi).Union(assot).Union(fqt);

        }

        /// <summary>
        /// Yields each row whose ID is parent_id, then recurses on that row's PID, so the output
        /// runs from the node upward. The walk ends when no row has the requested ID. Example: A
        /// with PID B and B with PID null gives A, then B.
        /// </summary>
        public IEnumerable<UFoundationTreeUnionRation> AllParents(string parent_id)
        {
            foreach (var item in UFoundationTreeUnionRation.Where(i => i.ID == parent_id))
            {

                yield return item;
                foreach (var c in AllParents(item.PID))
                {
                    yield return c; //通过yield 返回
                }
            }

        }
        #endregion


        //编制
        #region 编制初始化数据
        /// <summary>
        /// 初始化->人工
        /// </summary>
        /// <returns></returns>

        public List<RcjManual> InitRcjManual()
        {
            // A null ManualGrade falls back to "中级工", and every row is marked as not deletable.
            var _Data = UManual.Select(f => new RcjManual
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Memo = f.Memo,
                ManualGrade = f.ManualGrade == null ? "中级工" : f.ManualGrade,
                AllowDelete = false ,
            });
            return _Data.ToList();
        }

        /// <summary>
        /// 初始化材料数据
        /// </summary>
        /// <returns></returns>
        public List<RcjMaterial> InitRcjMaterial()
        {
            // Copies the code, name, unit, price and naming fields from each material row. Amounts
            // and totals start at 0, UnionNum starts at 1, and every flag starts as false.
            var _Data = UMaterial.Select(f => new RcjMaterial
            {
                AllowDelete = false,
                TreeId = (int)f.FMaterialTreeID,
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = f.price,
                LimitPrice = 0,
                IsMainMaterial = false,
                Memo = "",
                MasterGive = false,
                NotAdjust = false,
                Amount = 0,
                NameNew = f.NameNew,
                NameSort = f.NameSort,
                ZongYongLiang = 0,
                ZongJia = 0,
                GongYingJia = 0,
                GongHuoDiDian = "",
                UnionMasterCode = "",
                UnionNum = 1,
                ODR = 0
            });

            return _Data.ToList();
        }



        /// <summary>
        /// 基价初始化
        /// </summary>
        /// <returns></returns>
        public List<RcjBasePrice> InitRcjBasePrice()
        {
            // Each Init method reads its table again and returns a new list, so edits to the
            // returned objects touch neither the database nor any cache here.
            var _Data = FQT.Select(f =>  new RcjBasePrice
                {
                    AllowDelete = false,
                    ID = f.UCode,
                    Name = f.Name,
                    Unit = f.Unit,
                    GljType = f.GljType,
                    JiShu = f.JiShu,
                    Price = f.Price,
                    Memo = f.Memo,
                    ODR = f.ODR
                });
            return _Data.ToList();
        }



        /// <summary>
        /// 当前预算 半成品初始化
        /// </summary>
        /// <returns></returns>
        public List<SemiUnivalent> InitProjSemi()
        {
            // Rows start with Price 0 and with an empty Memo and ConstructPlan.
            var _Data = USemi.Select(f => new SemiUnivalent
            {
                ID = f.UCode,
                Name = f.Name,
                Unit = f.Unit,
                Price = 0,
                Memo = "",
                ConstructPlan = ""
            });
            return _Data.ToList();
        }

        /// <summary>
        /// 当前预算 配比初始化
        /// </summary>
        /// <returns></returns>
        public List<ProjAssort> InitProjAssort()
        {
            var _Data = UAssort.Select(f =>
                new ProjAssort
                {
                    ID = f.UCode,
                    Name = f.Name,
                    Unit = f.Unit,
                    ConcreteGrade = f.ConcreteGrade,
                    CementGrade = f.CementGrade,
                    WaterCementRatio = f.WaterCementRatio,
                    MixtureRatio = f.MixtureRatio,
                    DiposeRatio = f.DiposeRatio
                });
            return _Data.ToList();
        }

        /// <summary>
        /// 当前预算 配比材料初始化
        /// </summary>
        /// <returns></returns>
        public List<ProjAssortDetail> InitProjAssortDetail()
        {
            // The row ID becomes a string. ASS_Assort_ID keeps the owning assort code, so the
            // details can be matched to the ProjAssort items built by InitProjAssort.
            var _Data = UAssortDetail.Select(f =>
                new ProjAssortDetail
                {
                    ID = f.ID.ToString(),
                    ASS_Assort_ID = f.FAssortUCode,
                    DetailCode = f.UDetailCode,
                    Name = f.Name,
                    Unit = f.Unit,
                    FAmount = f.Amount,
                    ODR = f.ODR
                });
            return _Data.ToList();
        }
        #endregion

        #region 特色功能
        /// <summary>
        /// 配比材料联查
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEnumerable<UAssortDetail> JoinUAssortDetail(UAssort row)
        {
            // Inner-joins the assort details with the materials on code, copies each material's
            // Name onto its detail, and then keeps only the details of the given assort. Details
            // whose code is not a material are dropped. The renaming happens on enumeration, and
            // because UAssortDetail reads fresh rows each time, the new names are not kept between
            // calls.
            var query = (from f in UAssortDetail
                         join b in UMaterial on f.UDetailCode equals b.UCode
                         select new { f, b })
                                         .Select(a => new { f = a.f, Name = a.f.Name = a.b.Name })
                                         .Where(a => a.f.FAssortUCode == row.UCode)
                                         .Select(a => a.f);
            return query;
        }
        #endregion
    }
}
