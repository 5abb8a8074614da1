using System;
using System.IO;
using Unity;
using Xunit;
using ZALRIZA.AppBase.Config;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// The general settings page of 软件设置 saved as the settings window saves its pages on closing (the page's
    /// view model's SaveCommand), then read as the next start reads them.
    /// </summary>
    public class AppSettingTests
    {
        [Fact]
        public void TheGeneralSettingsAreSavedAndReadBackAndTheAutoSaveFollows()
        {
            var file = new ConfigurationBuilder<SlsdAppConfigModel>().FilePath;
            File.Delete(file);
            try
            {
                SLSDConfigSet.Instance.AutoSaveMinute = 25;
                new SlsdAppConfigViewModel(new UnityContainer()).SaveCommand.Execute(null);

                Assert.Equal(25, new ConfigurationBuilder<SlsdAppConfigModel>().Read().AutoSaveMinute);
                Assert.Equal(TimeSpan.FromMinutes(25), ProjectBase.AutoSaveTimer.Interval);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
