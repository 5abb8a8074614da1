/*
 * Fills the about page with the application title and subtitle from the AppConfigModel
 * configuration, plus a text report of process and machine values read from System.Environment.
 * The EnvironmentInfo getter appends to its backing field on every read rather than starting
 * fresh. A second read therefore returns the whole report twice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Common.Config;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Frame.Shell.AppSetting
{

    public partial class AboutPage : UserControl
    {
        private string _EnvironmentInfo = "";

        public AboutPage()
        {
            this.InitializeComponent();
            

            // The configuration is read once, at construction. Later changes to it do not update
            // the page.
            var cm = new ConfigurationBuilder<AppConfigModel>().Read();
            _lbAppTitle.Text = cm.AppTitle;
            _lbsubtitle.Text = cm.AppSubTitle;
            // The getter is read exactly once here, so the editor shows a single copy of the
            // report.
            _lbEnvironmentInfo.EditValue = this.EnvironmentInfo;
        }

        public string EnvironmentInfo
        {
            get
            {
                // Every entry is followed by a blank line (two CRLF pairs), giving one label-value
                // pair per paragraph.
                _EnvironmentInfo += $"-- 系统环境 --";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"CommandLine: {Environment.CommandLine}";
                _EnvironmentInfo += $"\r\n\r\n";
                string[] args = Environment.GetCommandLineArgs();
                _EnvironmentInfo += $"GetCommandLineArgs: {string.Join(", ", args)}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"CurrentDirectory: {Environment.CurrentDirectory}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"HasShutdownStarted: {Environment.HasShutdownStarted}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"MachineName: {Environment.MachineName}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"OSVersion: {Environment.OSVersion.ToString()}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"SystemDirectory: {Environment.SystemDirectory}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"UserDomainName: {Environment.UserDomainName}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"UserName: {Environment.UserName}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $".NET版本: {Environment.Version.ToString()}";
                _EnvironmentInfo += $"\r\n\r\n";
                // WorkingSet is the process's physical memory in bytes at the moment of reading.
                _EnvironmentInfo += $"WorkingSet: {Environment.WorkingSet}";
                _EnvironmentInfo += $"\r\n\r\n";
                _EnvironmentInfo += $"GetFolderPath: {Environment.GetFolderPath(Environment.SpecialFolder.System)}";
                _EnvironmentInfo += $"\r\n\r\n";
                // Drive roots are joined with comma-space, for example "C:\, D:\".
                string[] drives = Environment.GetLogicalDrives();
                _EnvironmentInfo += $"GetLogicalDrives: {string.Join(", ", drives)}";
                _EnvironmentInfo += $"\r\n\r\n";
                return _EnvironmentInfo;
            }
        }
    }
}
