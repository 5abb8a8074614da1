/*
 * Checks for a newer program version in the background. Start downloads an XML file and
 * UpdateInfo.Parse reads item/version and item/url from it. When that version is above the running
 * assembly's, the user is asked on the UI thread whether to open the download address.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;

namespace ZALRIZA.AutoUpdate
{
    /// <summary>
    /// 自动更新：读取更新配置xml（item/version、item/url），版本高于当前程序时提示下载
    /// </summary>
    public static class AutoUpdate
    {
        public static void Start(string updateConfigUrl)
        {
            if (string.IsNullOrEmpty(updateConfigUrl)) return;
            // The entry assembly is preferred when there is one.
            var current = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            Task.Run(() =>
            {
                UpdateInfo info;
                try
                {
                    using (var client = new WebClient())
                        info = UpdateInfo.Parse(client.DownloadString(updateConfigUrl));
                }
                catch (WebException)
                {
                    // 更新服务器不可达时不检查更新
                    return;
                }
                // Versions compare field by field, so 1.10.0 is newer than 1.9.0; a file lacking
                // either element gives null and no prompt.
                if (info == null || info.Version <= current) return;
                // The prompt goes through the dispatcher because the check runs on a pool thread;
                // without a current Application nothing is shown.
                Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (MessageBox.Show($"发现新版本 {info.Version}，是否下载？", "自动更新", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        Process.Start(info.Url);
                }));
            });
        }
    }

    /// <summary>
    /// 更新配置
    /// </summary>
    public class UpdateInfo
    {
        public Version Version { get; set; }

        public string Url { get; set; }

        /// <summary> 解析 &lt;item&gt;&lt;version&gt;..&lt;/version&gt;&lt;url&gt;..&lt;/url&gt;&lt;/item&gt;，缺少时为null </summary>
        public static UpdateInfo Parse(string xml)
        {
            // The root element itself must be named item.
            var item = XDocument.Parse(xml).Element("item");
            var version = item?.Element("version")?.Value;
            var url = item?.Element("url")?.Value;
            if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(url)) return null;
            return new UpdateInfo { Version = Version.Parse(version.Trim()), Url = url.Trim() };
        }
    }
}
