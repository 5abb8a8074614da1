/*
 * Builds a new project on disk from the shipped FactorSetting.db and foundation database, in the
 * order the application does it. The files are copied, the factor settings opened with
 * DbFactorSetting.Factor, ProjectBase.Instance.Mapper set, and only then the project is created
 * and opened. Each test works in its own temporary directory, made in the constructor and removed
 * in Dispose after the project on the shared ProjectBase singleton is closed. The checks cover
 * fees taken from the chosen template surviving a save and reopen, the calculation filling station
 * parameters, and the Yunnan export's fee-file numbers matching its fee list. ProjectBase,
 * DbCache, DbFactorSetting and ThirdItemBase.Adper are shared singletons, so each test sets up the
 * whole chain itself.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using AutoMapper;
using Module.JalleRix.Common.EdiAdper;
using Module.JalleRix.Model;
using SQLite;
using Unity;
using Xunit;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.EBidding;

namespace Module.JalleRix.Tests
{
    /// <summary>
    /// A new project made as the new-project dialog makes it (CreateProViewModel.ApplyCreat), from the factor settings
    /// and the foundation database the program ships, after the module's start has opened the factor settings.
    /// </summary>
    public class NewProjectTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form makes each test instance's directory unique, so parallel or leftover
        /// runs do not collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jallerix-" + Guid.NewGuid().ToString("N"));
        private static string Shipped(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shipped", name);

        public NewProjectTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            ProjectBase.Instance.CloseProject();
            // The directory is removed on a best-effort basis: an IOException, for example from a
            // file still held open, is ignored.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ANewProjectOpensWithTheFeesOfItsTemplateAndKeepsThemWhenOpenedAgain()
        {
            var config = new ProjectConfig().Default;
            // the shipped factory library, with fees put into the template the default settings name
            var factor = Path.Combine(dir, "FactorSetting.db");
            File.Copy(Shipped("FactorSetting.db"), factor);
            using (var conn = new SQLiteConnection(factor))
            {
                // F1 and its item F1-1 are under the default template. F2 belongs to "another"
                // template and must not appear in the project.
                conn.Insert(new FacFee { ID = "F1", FAC_Template_ID = config.FACTemplateID, Name = "建筑工程", ODR = 1 });
                conn.Insert(new FacFeeItem { ID = "F1-1", Fee_ID = "F1", FAC_Template_ID = config.FACTemplateID, Name = "直接费", Code = "1", ODR = 1 });
                conn.Insert(new FacFee { ID = "F2", FAC_Template_ID = "another", Name = "其他模板的取费" });
            }
            Directory.CreateDirectory(AppDir.ResourceFounDLL);
            // AppDir.ResourceFounDLL is shared rather than per test, so the copy overwrites any
            // file already there.
            File.Copy(Shipped(config.FoundationDBName), Path.Combine(AppDir.ResourceFounDLL, config.FoundationDBName), true);

            // the module's start: the factor settings opened, the module's maps registered
            DbFactorSetting.Factor(factor);
            // The factor settings are opened before the mapper is set and the project is created,
            // because the dialog steps below read DbFactorSetting.Instance.
            ProjectBase.Instance.Mapper = new MapperConfiguration(cfg => cfg.AddProfile(new AutoMapperProfile(new UnityContainer()))).CreateMapper();

            // the dialog: the default fee template, the first project kind of its type, then create and open
            var template = DbFactorSetting.Instance.FeeTemplates.First(m => m.ID == config.FACTemplateID);
            config.FACTemplateID = template.ID;
            // The deploy master is the first FeeTemDeploy whose FAC_Template_Type matches the
            // chosen template's Type.
            config.TemDeployMaster = DbFactorSetting.Instance.FeeTemDeploy.First(m => m.FAC_Template_Type == template.Type).ID;
            var info = new ProjectInfo().Default;
            info.ProjectName = "新工程";
            var file = Path.Combine(dir, info.ProjectName + ".hs");
            ProjectBase.Instance.CreateProject(file, config, info);
            ProjectBase.Instance.OpenProject(file);

            // The project's fees are the template's "建筑工程" plus "不取费不取税", without F2. The ordinal
            // sort makes the comparison independent of cache order.
            Assert.Equal(new[] { "不取费不取税", "建筑工程" }, DbCache.Instance.Items<Fee>().Select(m => m.Name).OrderBy(m => m, StringComparer.Ordinal));
            Assert.Equal(new[] { "直接费" }, DbCache.Instance.Items<FeeItem>().Select(m => m.Name));

            ProjectBase.Instance.SaveProject();
            ProjectBase.Instance.OpenProject(file);

            Assert.Equal("新工程", ProjectBase.Instance.DbProject.PInfo.ProjectName);
            Assert.Equal(new[] { "不取费不取税", "建筑工程" }, DbCache.Instance.Items<Fee>().Select(m => m.Name).OrderBy(m => m, StringComparer.Ordinal));
            // After saving and reopening, the item still points to fee F1, so IDs from the factor
            // settings are kept.
            Assert.Equal(new[] { "F1" }, DbCache.Instance.Items<FeeItem>().Select(m => m.Fee_ID));
        }

        // 计算全部 (MainPageVM's Calculate: CalOnce.CalculatesAll) on a project made from the shipped files as they are:
        // each supply station has its parameters, and a generator put on the power station is summed into them.
        [Fact]
        public void CalculatingAllRunsOnANewProjectFromTheShippedFiles()
        {
            var config = new ProjectConfig().Default;
            Directory.CreateDirectory(AppDir.ResourceFounDLL);
            File.Copy(Shipped(config.FoundationDBName), Path.Combine(AppDir.ResourceFounDLL, config.FoundationDBName), true);
            var factor = Path.Combine(dir, "FactorSetting.db");
            File.Copy(Shipped("FactorSetting.db"), factor);
            DbFactorSetting.Factor(factor);
            ProjectBase.Instance.Mapper = new MapperConfiguration(cfg => cfg.AddProfile(new AutoMapperProfile(new UnityContainer()))).CreateMapper();
            var file = Path.Combine(dir, "计算.hs");
            ProjectBase.Instance.CreateProject(file, config, new ProjectInfo().Default);
            ProjectBase.Instance.OpenProject(file);
            // Exactly one station is expected to be of the Electric type.
            var power = DbCache.Instance.Items<DfsStation>().Single(m => m.Type == MMMSA.Electric);
            DbCache.Instance.Add(new DfsMachine { ID = "M1", DFS_Station_ID = power.ID, Name = "柴油发电机", Price = 12.5m, Amount = 2, TotalAmout = 40 });

            CalOnce.CalculatesAll();

            // Parameter counts per station, ordered by Type, are 12, 6 and 5.
            Assert.Equal(new[] { 12, 6, 5 }, DbCache.Instance.Items<DfsStation>().OrderBy(m => m.Type)
                .Select(s => DbCache.Instance.Items<DfsParameter>(m => m.DFS_Station_ID == s.ID).Count()));
            var parameters = DbCache.Instance.Items<DfsParameter>(m => m.DFS_Station_ID == power.ID).ToDictionary(m => m.Name, m => m.Value);
            // The expected 25 and 80 equal the generator's Price times Amount (12.5 × 2) and
            // TotalAmout times Amount (40 × 2).
            Assert.Equal(25m, parameters["电_C_台时费用"]);
            Assert.Equal(80m, parameters["电_C_发电机总量"]);
            // The power station's own Price stays 0 after the calculation.
            Assert.Equal(0m, power.Price);
        }

        // The Yunnan export (YN.Output) of a new project: the fee files it writes (_FeeFileItem) carry the numbers
        // that its norms take for their fee (CreateFees' ItemID, which getFeeid reads).
        [Fact]
        public void TheYunnanExportNumbersTheFeeFilesAsItsNormsReferToThem()
        {
            var config = new ProjectConfig().Default;
            Directory.CreateDirectory(AppDir.ResourceFounDLL);
            File.Copy(Shipped(config.FoundationDBName), Path.Combine(AppDir.ResourceFounDLL, config.FoundationDBName), true);
            var factor = Path.Combine(dir, "FactorSetting.db");
            File.Copy(Shipped("FactorSetting.db"), factor);
            DbFactorSetting.Factor(factor);
            ProjectBase.Instance.Mapper = new MapperConfiguration(cfg => cfg.AddProfile(new AutoMapperProfile(new UnityContainer()))).CreateMapper();
            var file = Path.Combine(dir, "导出.hs");
            ProjectBase.Instance.CreateProject(file, config, new ProjectInfo().Default);
            ProjectBase.Instance.OpenProject(file);

            // The static adapter is set before YN is used, because YN reads the shared
            // ThirdItemBase.Adper.
            ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.YSSZ);
            var yn = new YN();
            var doc = new XmlDocument();
            var unit = doc.AppendChild(doc.CreateElement("UnitProject"));
            const BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
            // The private _FeeFileItem writes FeeFileTable under the unit element. CreateFees then
            // fills _dataFees, which is read next by reflection.
            typeof(YN).GetMethod("_FeeFileItem", own).Invoke(yn, new object[] { unit });
            typeof(YN).GetMethod("CreateFees", own).Invoke(yn, null);

            var fees = (List<FeeExpand>)typeof(YN).GetField("_dataFees", own).GetValue(yn);
            Assert.NotEmpty(fees);
            // Both sequences are compared in order, each fee's DIC_Code:ItemID against each
            // element's Code:FeeFileID, so the numbers and the order must both match.
            Assert.Equal(fees.Select(f => $"{f.Value.DIC_Code}:{f["ItemID"]}"),
                unit.SelectNodes("FeeFileTable/FeeFileItem").Cast<XmlElement>().Select(e => $"{e.GetAttribute("Code")}:{e.GetAttribute("FeeFileID")}"));
        }
    }
}
