using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CYVEVIAMessagesUnit;
using ExecuteExternalUnit;
using MailManagerUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// What 062's commands that only open a folder, a page or a program hand to the system through TExecuteExternal
    /// (seen in place of the system's start): each step is the call its command's Execute makes.
    /// </summary>
    public class CommandExternalStartsTests : IDisposable
    {
        class TMessages : IMEPMessages
        {
            public readonly List<string> Shown = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return TAskMsgResult.amrNo; }
        }

        readonly List<ProcessStartInfo> Started = new List<ProcessStartInfo>();
        readonly Func<ProcessStartInfo, Process> SystemStart = TExecuteExternal.StartProcess;
        readonly TMessages Messages = new TMessages();
        readonly string Dir = Path.Combine(Path.GetTempPath(), "starts_" + Guid.NewGuid().ToString("N"));
        readonly string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public CommandExternalStartsTests()
        {
            Directory.CreateDirectory(Dir);
            // the settings file goes to the test's folder, not the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            TExecuteExternal.StartProcess = Info => { Started.Add(Info); return null; };
            TMEPMessages.SetInterface(Messages);
        }

        public void Dispose()
        {
            TExecuteExternal.StartProcess = SystemStart;
            TMEPMessages.SetInterface(null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
            Directory.Delete(Dir, true);
        }

        [Fact]
        public void TheFolderPageMailAndProgramsTheCommandsOpenAreHandedToTheSystem()
        {
            // ExploreFirstFixedDiskCommand: the first fixed disk, without its backslash
            string Disk = CyveviaSystemUtils.TFileUtils.FirstFixedDisk();
            Assert.True(Directory.Exists(Disk.EndsWith(":") ? Disk + "\\" : Disk));
            TExecuteExternal.ExploreFolder(Disk, false, false);

            // RegisterNewsCommand: the subscription page, on this machine while no address is set
            NewsletterSubscriptionUnit.TNewsletterSubscription.Execute();

            // EMailCommand: the default mail client is made the active one, then the one active before is again
            string Before = TMailManager.GetInstance().GetActiveClient().ClientGuidId();
            TMailManager.GetInstance().ActivateMailClient("{A499FDF1-6FE8-41A5-A4F9-7711F0F28D59}");
            TMailManager.GetInstance().SendMail(new TMail { ToMailAddress = "revision@example.se", Subject = "", Msg = " " });
            TMailManager.GetInstance().ActivateMailClient(Before);
            Assert.Equal(Before, TMailManager.GetInstance().GetActiveClient().ClientGuidId());

            // RunClientRegisterCommand: nothing while the settings name no client register program, then the one named
            Assert.False(TExecuteExternal.StartClientProgram());
            string Program = Path.Combine(Dir, "Klientregister.exe");
            File.WriteAllText(Program, "");
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteString("Bureau", "ClientProgram", Program, false);
            Assert.True(TExecuteExternal.StartClientProgram());

            // NjDirectCommand: the support program is not installed here, so the user is told and nothing starts
            Assert.False(ISLLightUnit.TISLLight.Run());
            Assert.Contains(Messages.Shown, s => s.Contains("ISLLight.exe"));

            Assert.Equal(new[] { Disk, "http://127.0.0.1/newsletter/subscribe", "mailto:revision@example.se?subject=&body=%20", Program },
                Started.Select(s => s.FileName).ToArray());
            Assert.All(Started, s => Assert.True(s.UseShellExecute));
            Assert.Equal(Dir, Started[3].WorkingDirectory);
        }
    }
}
