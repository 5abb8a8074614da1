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
        private readonly string dir = Path.Combine(Path.GetTempPath(), "appbase-" + Guid.NewGuid().ToString("N"));

        public ProjectTests()
        {
            Directory.CreateDirectory(dir);
            // The maps the JalleRix module registers for the fee templates a project loads.
            ProjectBase.Instance.Mapper = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<FacFee, Fee>();
                cfg.CreateMap<FacFeeItem, FeeItem>();
                cfg.CreateMap<FacFeeTemplateMid, FeeTemplateMid>();
            }).CreateMapper();
        }

        public void Dispose()
        {
            ProjectBase.Instance.CloseProject();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static void WriteFoundation(ProjectConfig config)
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

        [Fact]
        public void CreatedProjectOpensWithItsMasterRowSeedsAndInfo()
        {
            DbFactorSetting.Factor(Path.Combine(dir, "factor.db"));
            var config = new ProjectConfig().Default;
            WriteFoundation(config);
            var info = new ProjectInfo().Default;
            info.ProjectName = "试验工程";
            var file = Path.Combine(dir, "p.hs");

            ProjectBase.Instance.CreateProject(file, config, info);
            ProjectBase.Instance.OpenProject(file);

            var cache = DbCache.Instance;
            var master = cache.Item<InvDetail>(DbProject.MasterID);
            Assert.Equal("试验工程", master.Name);
            Assert.Equal("试验工程", ProjectBase.Instance.DbProject.PInfo.ProjectName);
            Assert.Equal("人工", cache.Item<RcjManual>("RG001").Name);
            Assert.Equal(300m, cache.Item<RcjMaterial>("CL001").Price);
        }

        [Fact]
        public void OpeningAMissingFileKeepsNoProject()
        {
            Assert.Throws<FileNotFoundException>(() => ProjectBase.Instance.OpenProject(Path.Combine(dir, "none.hs")));
            Assert.Null(ProjectBase.Instance.DbProject);
        }
    }
}
