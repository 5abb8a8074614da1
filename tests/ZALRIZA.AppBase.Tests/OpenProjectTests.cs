using System;
using System.IO;
using System.Linq;
using AlriVik.Frame.Common;
using Xunit;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// Projects opened one after another as the program opens them (ProjectBase.OpenProject after the module's start has
    /// opened the factor settings).
    /// </summary>
    [Collection("project")]
    public class OpenProjectTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "openproject-" + Guid.NewGuid().ToString("N"));

        public OpenProjectTests()
        {
            Directory.CreateDirectory(dir);
            ProjectTests.MapFeeTemplates();
            DbFactorSetting.Factor(Path.Combine(dir, "FactorSetting.db"));
        }

        public void Dispose()
        {
            ProjectBase.Instance.CloseProject();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>A new project file holding one machine of its own.</summary>
        private string Project(string name, string machine)
        {
            var config = new ProjectConfig().Default;
            ProjectTests.WriteFoundation(config);
            var info = new ProjectInfo().Default;
            info.ProjectName = name;
            var file = Path.Combine(dir, name + ".hs");
            ProjectBase.Instance.CreateProject(file, config, info);
            ProjectBase.Instance.OpenProject(file);
            ProjectBase.Instance.DbProject.Create(new RcjMachine { ID = machine, Name = name });
            ProjectBase.Instance.SaveProject();
            return file;
        }

        [Fact]
        public void TheCustomFoundationsAreOpenInEveryProject()
        {
            Project("甲", "JX001");
            DbFoundCustom.Instance.Create(new FCFoundation { ID = "F1", Code = "UDE1000" });
            DbFoundCustom.Instance.SaveAll();

            ProjectBase.Instance.OpenProject(Project("乙", "JX002"));

            // kept beside the factor settings, and read in again after the cache of the project before was cleared
            Assert.Equal(Path.Combine(dir, "FoundCustom.db"), DbFoundCustom.Instance.dbPath);
            Assert.Equal("UDE1000", DbCache.Instance.Item<FCFoundation>("F1").Code);
            Assert.Equal("UDE1001", DbFoundCustom.Instance.NewID(typeof(FCFoundation)));
        }

        [Fact]
        public void TheCompilationNotesAreKeptThroughSaveAndReopen()
        {
            var file = Project("甲", "JX001");
            // 编制说明 as ProjInfoPageViewModel.Save hands it over from the page's rich edit (a WPF control: not run here)
            ProjectBase.Instance.DbProject.PInfo.BianZhiShuoMing = "本工程按2021年定额编制。";

            ProjectBase.Instance.SaveProject();
            ProjectBase.Instance.OpenProject(file);

            Assert.Equal("本工程按2021年定额编制。", ProjectBase.Instance.DbProject.PInfo.BianZhiShuoMing);
        }

        [Fact]
        public void ASecondProjectOpenedShowsItsOwnRows()
        {
            var first = Project("甲", "JX001");
            var second = Project("乙", "JX002");
            ProjectBase.Instance.OpenProject(first);
            var firstProject = ProjectBase.Instance.DbProject;

            ProjectBase.Instance.OpenProject(second);

            Assert.NotSame(firstProject, ProjectBase.Instance.DbProject);
            Assert.Equal("乙", ProjectBase.Instance.DbProject.PInfo.ProjectName);
            // the machine page's rows, as the pages built over the project now open read them
            var machines = new GridDataCore<RcjMachine>("机械");
            Assert.Same(ProjectBase.Instance.DbProject, machines.DbBase);
            Assert.Equal(new[] { "JX002" }, machines.DataBuffer.Cast<RollbackItem>().Select(m => ((RcjMachine)m.Value).ID));
        }
    }
}
