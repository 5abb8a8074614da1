/*
 * Checks the two config stores. AppSet is a JSON file under Config next to the test binaries.
 * AppRegConfigSet is a string under the current user's Software\AlriVikApp registry key that holds
 * the quoted user names. Both tests change real state, so one starts by deleting the file and the
 * other restores the registry value afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlriVik.Common.Config;
using Microsoft.Win32;
using Xunit;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void AppSetFallsBackToDefaultAndReadsBackWhatIsWritten()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "AppConfig.json");
            // With the file gone, the first read of Instance can only use defaults and writes them
            // out, which the File.Exists check confirms.
            if (File.Exists(path)) File.Delete(path);

            var config = AppSet.Instance;
            var defaults = new AppConfigModel().Default;
            Assert.Equal(defaults.ThemeName, config.ThemeName);
            Assert.Equal(defaults.Server.URl, config.Server.URl);
            Assert.True(File.Exists(path));

            config.IsAutoLogin = false;
            config.UserList["admin"] = "secret";
            AppSet.Instance.Build<AppConfigModel>().Write();
            // Reload drops the cached instance, so the next Instance is read back from the file
            // just written.
            AppSet.Reload();

            Assert.False(AppSet.Instance.IsAutoLogin);
            Assert.Equal("secret", AppSet.Instance.UserList["admin"]);
            // An unchanged ApiConfigs count shows the collection survives the write and read.
            Assert.Equal(defaults.ApiConfigs.Count, AppSet.Instance.ApiConfigs.Count);
        }

        [Fact]
        public void RegistryKeepsUserListAndAutoLoginUnderAlriVikApp()
        {
            const string subKey = @"Software\AlriVikApp";
            object saved;
            // Keeps the current value so the finally block can put it back.
            using (var key = Registry.CurrentUser.CreateSubKey(subKey)) saved = key.GetValue("AppRegeConfig");
            try
            {
                AppRegConfigSet.Instance.UserList = new Dictionary<string, string> { { "user", "pw" } };
                AppRegConfigSet.Instance.IsAutoLogin = true;
                AppRegConfigSet.Write();

                using (var key = Registry.CurrentUser.OpenSubKey(subKey)) Assert.Contains("\"user\"", (string)key.GetValue("AppRegeConfig"));
                var read = AppRegConfigSet.Read();
                Assert.True(read.IsAutoLogin);
                Assert.Equal("pw", read.UserList["user"]);
            }
            finally
            {
                using (var key = Registry.CurrentUser.CreateSubKey(subKey))
                {
                    // Passing false lets DeleteValue do nothing when the value is already absent.
                    if (saved == null) key.DeleteValue("AppRegeConfig", false);
                    else key.SetValue("AppRegeConfig", saved);
                }
            }
        }
    }
}
