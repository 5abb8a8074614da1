using System;
using System.IO;
using System.Linq;
using AuditAppUnit;
using WeltaTix.Classes;
using Xunit;

// The start tests write to the trace that StartJobsTests listens to: run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeltaTix.Tests
{
    public class AppStartTests
    {
        [Fact]
        public void TheStartAdmitsOneInstanceOfTheProgramAndInitMakesTheMainFormOnTheStartPage()
        {
            string ProgramId = "{" + Guid.NewGuid() + "}";
            AuditApp First = new AuditApp();
            AuditApp Second = new AuditApp();
            try
            {
                // as App.init(): CheckPrevInstance, then Init
                Assert.True(First.CheckPrevInstance(ProgramId));
                Assert.True(First.Init());
                Assert.NotNull(First.MainForm);
                Assert.Same(AuditAppUnit.Units.AuditAppUnit.NewMainForm, First.MainForm);
                Assert.Equal((TAppStatusSet)0, First.AppStatusSet);
                // the start page shows until a document is opened; the document is made on demand and kept
                Assert.True(First.ShowStartPage);
                Assert.Null(First.ActiveStorageUnit);
                Assert.Same(First.ForceActiveStorageUnit, First.ActiveStorageUnit);
                Assert.Same(First.ActiveStorageUnit, First.ForceActiveStorageUnit);

                Assert.False(Second.CheckPrevInstance(ProgramId));

                // as App.OnExit: AppDone gives the program id back
                First.AppDone();
                Assert.True(Second.CheckPrevInstance(ProgramId));
            }
            finally
            {
                First.Free();
                Second.Free();
                AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task TheAutoTestHookClicksTheOkButtonOfTheUserNameFormTheStartShows()
        {
            // the /AutoTest hook waits for the form before init, then init shows it modally (as App.init() does)
            System.Threading.Tasks.Task<bool> Click = WeltaTix.AutoTest.Tools.UIEmulator.Instance.TryClickButtonAsync("TUserNameDlgForm.49972132");
            UiUsernameDlgFormUnit.TUserNameDlgForm Form = new UiUsernameDlgFormUnit.TUserNameDlgForm(null);
            Assert.Equal(Borland.Vcl.TModalResult.mrOk, IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(Form));
            Assert.True(await Click);
        }

        [Fact]
        public void TheProgramFileCarriesTheVersionAFileOfAnEarlierVersionIsConvertedTo()
        {
            // as TAuditApp.Version reads it when the program is the entry assembly
            System.Diagnostics.FileVersionInfo Info = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(LogFunctionCount).Assembly.Location);
            VersionUnit.TCyveviaAppVersion Version = new VersionUnit.TCyveviaAppVersion(Info.FileVersion, Info.ProductVersion);
            Assert.NotEqual(Core.BuildVersionCompareResult.LessThan, Version.Internal.Compare(new Core.BuildVersion(2024, 1)));
        }

        [Fact]
        public void FunctionUseCountsAreKeptAcrossStarts()
        {
            string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string Old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            try
            {
                LogFunctionCount.Load();
                LogFunctionCount.Add("{A}");
                LogFunctionCount.Add("{A}");
                LogFunctionCount.Add("{B}");

                // the next start loads the counts and goes on from them
                LogFunctionCount.Load();
                LogFunctionCount.Add("{A}");
                string[] Lines = File.ReadAllLines(LogFunctionCount.FileName);
                Assert.StartsWith(Dir, LogFunctionCount.FileName);
                Assert.Equal(new[] { "{A}=3", "{B}=1" }, Lines.OrderBy(l => l).ToArray());
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Old);
                if (Directory.Exists(Dir))
                    Directory.Delete(Dir, true);
            }
        }
    }
}
