/*
 * Tests that build a project file from a foundation SQLite database and a factor-settings
 * database, open it, and check the calculations, saves and id rules applied to its rows.
 * ProjectBase.Instance and DbCache.Instance are shared singletons. Because of that, these tests
 * belong to the "project" collection, so xUnit does not run them in parallel with the other
 * classes that use those singletons. OpenNewProject sets everything up in a fixed order: factor
 * settings, config, foundation file, create, then open. Dispose closes the open project and
 * deletes the test folder.
 */
using System;
using System.IO;
using System.Linq;
using AutoMapper;
using SQLite;
using Xunit;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// A new project file is built from the foundation database and the factor settings, then opened.
    /// </summary>
    [Collection("project")]
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// A unique temp folder for each test instance, which holds the factor database and p.hs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "appbase-" + Guid.NewGuid().ToString("N"));

        public ProjectTests()
        {
            Directory.CreateDirectory(dir);
            // The mapper must be set before any project is opened, because opening a project loads
            // fee templates through it.
            MapFeeTemplates();
        }

        /// <summary>The maps the JalleRix module registers for the fee templates a project loads.</summary>
        internal static void MapFeeTemplates() => ProjectBase.Instance.Mapper = new MapperConfiguration(cfg =>
        {
            // These maps convert the factor-settings fee types into the project's fee types.
            cfg.CreateMap<FacFee, Fee>();
            cfg.CreateMap<FacFeeItem, FeeItem>();
            cfg.CreateMap<FacFeeTemplateMid, FeeTemplateMid>();
        }).CreateMapper();

        public void Dispose()
        {
            // CloseProject is also called after a test that opened nothing, such as the
            // missing-file test.
            ProjectBase.Instance.CloseProject();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The file is deleted first, so each test's foundation holds only two rows: labour RG001
        /// and material CL001 at 300. The tables for the other two kinds are created but left
        /// empty.
        /// </summary>
        internal static void WriteFoundation(ProjectConfig config)
        {
            Directory.CreateDirectory(AppDir.ResourceFounDLL);
            var path = Path.Combine(AppDir.ResourceFounDLL, config.FoundationDBName);
            if (File.Exists(path)) File.Delete(path);
            using (var conn = new SQLiteConnection(path))
            {
                conn.CreateTable<UManual>();
                conn.CreateTable<UMaterial>();
                conn.CreateTable<FQT>();
                conn.CreateTable<USemi>();
                conn.Insert(new UManual { UCode = "RG001", Name = "人工", Unit = "工时" });
                conn.Insert(new UMaterial { UCode = "CL001", Name = "水泥", Unit = "t", price = 300m, FMaterialTreeID = 1 });
            }
        }

        /// <summary>
        /// setup runs on the config before WriteFoundation and CreateProject, so changes to the
        /// config end up in the new project file.
        /// </summary>
        private void OpenNewProject(string name, Action<ProjectConfig> setup = null)
        {
            DbFactorSetting.Factor(Path.Combine(dir, "factor.db"));
            var config = new ProjectConfig().Default;
            setup?.Invoke(config);
            WriteFoundation(config);
            var info = new ProjectInfo().Default;
            info.ProjectName = name;
            var file = Path.Combine(dir, "p.hs");
            ProjectBase.Instance.CreateProject(file, config, info);
            ProjectBase.Instance.OpenProject(file);
        }

        [Fact]
        public void CreatedProjectOpensWithItsMasterRowSeedsAndInfo()
        {
            OpenNewProject("试验工程");

            var cache = DbCache.Instance;
            var master = cache.Item<InvDetail>(DbProject.MasterID);
            // The master row takes its name from the project info.
            Assert.Equal("试验工程", master.Name);
            Assert.Equal("试验工程", ProjectBase.Instance.DbProject.PInfo.ProjectName);
            Assert.Equal("人工", cache.Item<RcjManual>("RG001").Name);
            // The foundation's rows appear in the cache as project rows: RG001 as a labour row and
            // CL001 as a material row with its price of 300.
            Assert.Equal(300m, cache.Item<RcjMaterial>("CL001").Price);
        }

        [Fact]
        public void OpeningAMissingFileKeepsNoProject()
        {
            // Opening a file that does not exist throws FileNotFoundException, and afterwards no
            // project is open.
            Assert.Throws<FileNotFoundException>(() => ProjectBase.Instance.OpenProject(Path.Combine(dir, "none.hs")));
            Assert.Null(ProjectBase.Instance.DbProject);
        }
    
        [Fact]
        public void MachinePriceIsTheSumOfItsDetailsByPriceType()
        {
            OpenNewProject("机械");
            var cache = DbCache.Instance;
            var machine = new RcjMachine { ID = "JX001", Name = "挖掘机" };
            cache.Add(machine);
            cache.Add(new RcjBasePrice { ID = "RG001", Ratio = 4 });
            cache.Add(new RcjBasePrice { ID = "YF001", Ratio = 1 });
            // type 0: amount 8 divided by the base-price ratio 4, at 10
            cache.Add(new RcjMachineDetail { ID = "d1", RCJ_Machine_ID = "JX001", DetailCode = "RG001", FAmount = 8, Price = 10, PriceType = 0 });
            // type 1 (first-class cost): amount 1 at 5
            cache.Add(new RcjMachineDetail { ID = "d2", RCJ_Machine_ID = "JX001", DetailCode = "YF001", FAmount = 1, Price = 5, PriceType = 1 });

            // Type 0 gives 8 / 4 × 10 = 20, and type 1 gives 1 × 5 = 5, so the price is 25.
            // OneTotol holds only the type 1 part, ThreeTotol is that part times the config's
            // coefficient, and LimitPrice stays 0.
            ProjectBase.Instance.DbProject.Calculates.Machine_Single(machine);

            Assert.Equal(20m + 5m, machine.Price);
            Assert.Equal(5m, machine.OneTotol);
            Assert.Equal(5m * ProjectBase.Instance.DbProject.PConfig.ThreeTotolCoefficient, machine.ThreeTotol);
            Assert.Equal(0m, machine.LimitPrice);
        }
    
        [Fact]
        public void SelfGeneratedPowerPriceAddsTheMaintenanceCharge()
        {
            OpenNewProject("电");
            var cache = DbCache.Instance;
            // Stations are cleared first so that S is the only station the calculation finds.
            cache.ClearItem(typeof(DfsStation).FullName);
            var station = new DfsStation { ID = "S", Type = MMMSA.Electric, Ratio = 100 };
            cache.Add(station);
            // Only these four parameters have a value; every other parameter of the station is
            // added with 0.
            var values = new System.Collections.Generic.Dictionary<string, decimal> { ["电_C_出力系数"] = 1, ["电_C_变配电损耗"] = 4, ["电_D_设施维修"] = 0.05m, ["电_C_发电百分比"] = 100 };
            foreach (var name in new[] { "电_D_基本电价", "电_D_输电损耗", "电_D_变配电损耗", "电_D_设施维修", "电_D_供电百分比", "电_C_台时费用",
                "电_C_发电机总量", "电_C_出力系数", "电_C_厂用电率", "电_C_变配电损耗", "电_C_循环冷却水", "电_C_发电百分比" })
                cache.Add(new DfsParameter { ID = name, DFS_Station_ID = "S", Name = name, Value = values.TryGetValue(name, out var v) ? v : 0 });
            cache.Add(new DfsMachine { ID = "M", DFS_Station_ID = "S", Price = 96, Amount = 1, TotalAmout = 100 });

            ProjectBase.Instance.DbProject.Calculates.CALL_D(new Common.Calculate.CalculateArgs());

            // 96 / (100 kW x 1) / (1 - 4 %) = 1, plus the maintenance charge 0.05
            Assert.Equal(1.05m, station.Price);
        }

        [Fact]
        public void SavedMachineComesBackWithItsDetails()
        {
            OpenNewProject("保存");
            var db = ProjectBase.Instance.DbProject;
            db.Create(new RcjMachine { ID = "JX001", Name = "挖掘机" });
            db.Create(new RcjMachineDetail { ID = "d1", RCJ_Machine_ID = "JX001", DetailCode = "RG001", FAmount = 8, Price = 10 });
            db.SaveAll();

            // The project is opened again from the path it was saved to, so the rows are read back
            // from the file.
            ProjectBase.Instance.OpenProject(db.dbPath);

            var machine = DbCache.Instance.Item<RcjMachine>("JX001");
            Assert.Equal("挖掘机", machine.Name);
            Assert.Equal(new[] { "d1" }, machine.ProjMachineDetail.Select(m => m.ID));
            // After the read, the machine and its detail are linked in both directions.
            Assert.Same(machine, DbCache.Instance.Item<RcjMachineDetail>("d1").ProjMachine);
        }

        [Fact]
        public void DeletingAMachineDeletesItsDetailsAndTheSaveDropsTheirRows()
        {
            OpenNewProject("删除");
            var db = ProjectBase.Instance.DbProject;
            db.Create(new RcjMachine { ID = "JX001", Name = "挖掘机" });
            db.Create(new RcjMachineDetail { ID = "d1", RCJ_Machine_ID = "JX001", DetailCode = "RG001" });
            db.Create(new RcjMachine { ID = "JX002", Name = "推土机" });
            db.SaveAll();

            db.Delete(DbCache.Instance.Item<RcjMachine>("JX001"));
            // Deleting the machine also removes its detail from the cache, before any save.
            Assert.Null(DbCache.Instance.Item<RcjMachineDetail>("d1"));
            db.SaveAll();
            ProjectBase.Instance.OpenProject(db.dbPath);

            // After saving and reopening, only JX002 remains, and no detail row is left.
            Assert.Equal(new[] { "JX002" }, DbCache.Instance.Items<RcjMachine>().Select(m => m.ID));
            Assert.Empty(DbCache.Instance.Items<RcjMachineDetail>());
        }
    
        /// <summary>
        /// Bill rows are added to the cache only, not through Create; that is enough for the
        /// calculation to find them.
        /// </summary>
        private static InvDetail Bill(string id, string pid, decimal price, decimal amount)
        {
            var row = new InvDetail { ID = id, PID = pid, Name = id, Price = price, Amount = amount };
            DbCache.Instance.Add(row);
            return row;
        }

        [Fact]
        public void BillTotalsRollUpAndAParentCountsItsOwnAmount()
        {
            OpenNewProject("清单");
            var group = Bill("G", DbProject.MasterID, 0, 2);
            var a = Bill("A", "G", 10, 3);
            var b = Bill("B", "G", 5, 2);
            var percent = Bill("P", DbProject.MasterID, 10, 50);
            percent.IsAmountPercent = true;

            ProjectBase.Instance.DbProject.Calculates.InvDetail_ALL(new Common.Calculate.CalculateArgs());

            Assert.Equal(30m, a.Total);
            Assert.Equal(10m, b.Total);
            Assert.Equal(40m, group.Price);
            // The group's price is the sum of its children's totals, 30 + 10 = 40. Its total is
            // that price times its own amount, 40 × 2 = 80.
            Assert.Equal(80m, group.Total);
            // a percent amount counts a hundredth
            Assert.Equal(5m, percent.Total);
            var master = DbCache.Instance.Item<InvDetail>(DbProject.MasterID);
            // the master row has no amount of its own, so it counts once
            Assert.Equal(85m, master.Total);
        }

        [Fact]
        public void WithoutParentAmountsAParentIsTheSumOfItsChildren()
        {
            OpenNewProject("清单");
            // In IgnoreAmount mode, the group's total is its children's total, 10 × 3 = 30, and
            // the group's own amount of 2 is not applied.
            ProjectBase.Instance.DbProject.PConfig.InvDetailSum = InvDetailSumMode.IgnoreAmount;
            var group = Bill("G", DbProject.MasterID, 0, 2);
            Bill("A", "G", 10, 3);

            ProjectBase.Instance.DbProject.Calculates.InvDetail_ALL(new Common.Calculate.CalculateArgs());

            Assert.Equal(30m, group.Total);
        }
    
        [Fact]
        public void NewRowsWithoutIdGetTheNextUserCodeOfTheirKind()
        {
            OpenNewProject("编号");
            var db = ProjectBase.Instance.DbProject;
            var first = new RcjManual { Name = "自编人工1" };
            var second = new RcjManual { Name = "自编人工2" };
            var material = new RcjMaterial { Name = "自编材料" };
            var fee = new Fee { Name = "取费" };

            db.Create(first);
            db.Create(second);
            db.Create(material);
            db.Create(fee);

            // the seeded RG001 is no user code, so user numbering starts at 1000
            Assert.Equal("URG1000", first.ID);
            Assert.Equal("URG1001", second.ID);
            Assert.Equal("UCL1000", material.ID);
            // a kind without a prefix gets a unique number
            Assert.Matches("^[0-9]{16}$", fee.ID);
            // The generated id is also the cache key.
            Assert.Same(second, DbCache.Instance.Item<RcjManual>("URG1001"));
        }
    
        [Fact]
        public void ProjectSettingsAreKeptInTheProjectFile()
        {
            OpenNewProject("设置", c =>
            {
                // Setting the altitude to 3200 sets both factors right away, so they can be
                // checked before the project exists.
                c.Altitude = 3200;
                // the altitude sets the labour and machine factors
                Assert.Equal(1.20m, c.AltitudeRG);
                Assert.Equal(1.45m, c.AltitudeJX);
            });

            var opened = ProjectBase.Instance.DbProject.PConfig;
            // All three values are read back from the opened project, not from the config object
            // the setup changed.
            Assert.Equal(3200, opened.Altitude);
            Assert.Equal(1.20m, opened.AltitudeRG);
            Assert.Equal(1.45m, opened.AltitudeJX);
        }
    
        [Fact]
        public void AFoundationItemInAnotherUnitGetsTheRescaledPrice()
        {
            OpenNewProject("单位");
            var db = ProjectBase.Instance.DbProject;

            // the seeded material CL001 costs 300 a t
            var inKg = (InvFoundItem)db.ConvertDbFoundAdv.InserIFoundItem(new InvFoundItem { DetailCode = "CL001", Unit = "kg" });
            var inT = (InvFoundItem)db.ConvertDbFoundAdv.InserIFoundItem(new InvFoundItem { DetailCode = "CL001", Unit = "t" });

            // A t is 1000 kg, so 300 a t becomes 300 / 1000 = 0.3 a kg. The name is taken from the
            // foundation row.
            Assert.Equal(0.3m, inKg.Price);
            Assert.Equal(300m, inT.Price);
            Assert.Equal("水泥", inKg.Name);
        }

        [Fact]
        public void AUnionViewOfOneItemLeavesThatItemsQuantity()
        {
            OpenNewProject("汇总");
            var view = new Common.Calculate.CalculateView();
            var found = new Common.Calculate.FeeFormula { ID = "f", Amount = 2, Unit = "m3" };
            var item = view.Generate_calculate_single_found_and_details(new Fee { ID = "F" }, found,
                new System.Collections.Generic.List<Common.Calculate.FeeFormula>(), new InvFound { ID = "f" }, "m3");

            view.GetUnionView();

            // The union view's amount is 0, while the single item keeps its amount of 2.
            Assert.Equal(0m, view.UnionView.Found.Amount);
            Assert.Equal(2m, item.Found.Amount);
        }

        [Fact]
        public void TheProjectTotalCountsInstallation()
        {
            var info = new ProjectInfo { JianZhuFeiHeJi = 100m, AnZhuangFeiHeJi = 20m, SheBeiFeiHeJi = 50m };

            // The total is building 100 + installation 20 + equipment 50 = 170.
            Assert.Equal(170m, info.XiangMuZhongJia);
        }
    }
}
