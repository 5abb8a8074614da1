/*
 * Keeps a most-recent-first list of opened files in the current user's registry as JSON and shows
 * it as a DevExpress submenu. Each time the submenu pops up, the list is re-read from the registry
 * and the menu items are rebuilt. Clicking an entry passes its path to ItemClick, and a final item
 * empties the list. Add merges a new path with whatever is already stored, keeping one entry per
 * path, and writes the result back. The Config field holds the in-memory copy that Save, Add and
 * the menu all share.
 */
using DevExpress.Xpf.Bars;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.IO;

namespace ZALRIZA.AppBase.Config
{
    public class RecentDocumentHelp
    {
        const string ZYAppRegeConfig = "RecentDocument";
        const string ZYAppRegeKey = "AppRegeConfig";
        public RecentDocumentHelp()
        {
            Config = Read() ?? new AppRecentDocumentConfigModel { RecentDocuments = new List<RecentDocument>() };
            BarSubItem = new BarSubItem { Content = "最近打开的文件" };
            // Placeholder item that gives the submenu content before its first Popup, which clears
            // and rebuilds the items.
            BarSubItem.Items.Add(new BarButtonItem());

            BarSubItem.Popup += (s, e) =>
            {
                // Re-reading here picks up entries written to the same registry value since
                // construction, for example by Add.
                Config = Read() ?? new AppRecentDocumentConfigModel { RecentDocuments = new List<RecentDocument>() };
                AddRecentButton();
            };
        }

        /// <summary>
        /// 项目点击
        /// </summary>
        public Action<string> ItemClick { get; set; }

        /// <summary>
        /// 菜单
        /// </summary>
        public BarSubItem BarSubItem { get; set; }

        public void Save()
        {
            Write(Config);
        }

        public void Add(string Path)
        {
            var rd = new RecentDocument
            {
                Path = Path,
                FileName = System.IO.Path.GetFileName(Path),
                DT = DateTime.Now,
            };

            // The new entry goes first so that, after Union, it is the first item of its path
            // group and wins over the stored copy.
            Config.RecentDocuments.Insert(0, rd);


            var stored = Read();

            // Union compares references, so every item is kept, and Config's items come before
            // stored ones. GroupBy then keeps the first item per path. Example: Config [A 10:05, B
            // 9:00] and stored [A 9:30, C 9:45] give A 10:05, C 9:45, B 9:00.
            Config.RecentDocuments = Config.RecentDocuments.Union(stored.RecentDocuments).GroupBy(m => m.Path).Select(m => m.First()).OrderByDescending(m=>m.DT).ToList();

            // Entries whose file no longer exists are dropped before writing.
            Config.Remove( Config.RecentDocuments.Where(m => !File.Exists(m.Path)));

            Write(Config);
        }
        void AddRecentButton()
        {
            BarSubItem.Items.Clear();
            // Drops missing files from the menu and the in-memory list; this pruning is not
            // written to the registry here.
            Config.Remove(Config.RecentDocuments.Where(m=>!File.Exists(m.Path)));

            var list =Config.RecentDocuments.Select(m =>
            {
                // Content comes from RecentDocument.ToString, which gives name, time and path.
                return new BarButtonItem { Content = $"{m}", Tag = m };
            }).ToList();
            list.ForEach(m =>
            {
                m.ItemClick += (s, e) =>
                {
                    ItemClick?.Invoke((m.Tag as RecentDocument).Path);
                };
            });
           
            BarSubItem.Items.AddRange(list);
            var b1 = new BarButtonItem { Content = "清空列表" };
            BarSubItem.Items.Add(b1);
            // Clears both the in-memory list and the stored value.
            b1.ItemClick += (s, e) =>
             {
                 Config.RecentDocuments.Clear();
                 Write(Config);
             };
        }

        /// <summary>
        /// 应用程序相关的配置
        /// </summary>
        public AppRecentDocumentConfigModel Config;

        /// <summary>
        /// Reads the RecentDocument value under HKCU\Software\AppRegeConfig; CreateSubKey creates
        /// the key if it is absent. Returns an empty model when the value is missing, otherwise the
        /// deserialized JSON.
        /// </summary>
        public static AppRecentDocumentConfigModel Read()
        {
            var result = new AppRecentDocumentConfigModel { RecentDocuments = new List<RecentDocument>() };
            var el_appRoot = Registry.CurrentUser.CreateSubKey("Software");
            using (var el_remKey = el_appRoot.CreateSubKey(ZYAppRegeKey))
            {
                if (el_appRoot == null) return result;
                var value = el_remKey.GetValue(ZYAppRegeConfig);
                if (value == null) return result;
                return JsonConvert.DeserializeObject<AppRecentDocumentConfigModel>(value.ToString());
            }
        }

        /// <summary>
        /// Overwrites the whole stored JSON with the given model, DefaultProjectDirectory included.
        /// </summary>
        public static void Write(AppRecentDocumentConfigModel appRege)
        {
            var el_appRoot = Registry.CurrentUser.CreateSubKey("Software");
            using (var el_remKey = el_appRoot.CreateSubKey(ZYAppRegeKey))
            {
                el_remKey.SetValue(ZYAppRegeConfig, JsonConvert.SerializeObject(appRege));
            }
        }
    }

    /// <summary>
    /// 最近文档应用实体
    /// </summary>
    public class RecentDocument
    {
        public string Path { get; set; }
        public string FileName { get; set; }

        public DateTime DT { get; set; }

        public override string ToString()
        {
            return $"{FileName} | {DT} | {Path}";
        }
    }

    /// <summary>
    /// 应用程序相关配置
    /// </summary>
    public class AppRecentDocumentConfigModel
    {
        /// <summary>
        /// 最近打开的文件
        /// </summary>
        public List<RecentDocument> RecentDocuments { get; set; }

        /// <summary>
        /// 工作区路径
        /// </summary>
        public string DefaultProjectDirectory { get; set; }

        public void Remove(IEnumerable<RecentDocument> ls) {
            // ToList materializes the sequence first, because callers pass a lazy Where over
            // RecentDocuments itself, and removing while enumerating that list would throw.
            ls.ToList().ForEach(m =>
            {
                RecentDocuments.Remove(m);
            });
        }
    }
}
