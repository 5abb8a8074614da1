/*
 * Lists the DLL files in a fixed resource folder, tags each with a province from the Provinces
 * table by matching its file name, and sorts them in that table's order. It also tracks the
 * currently chosen file, raising PropertyChanged and running CurrentFoundAdvFileChanged whenever
 * the choice changes.
 */
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace ZALRIZA.AppBase.Component.FoundAdv
{
    public class FoundDllManager : INotifyPropertyChanged
    {
        public static string FilePath => Path.Combine(AppContext.BaseDirectory, "Modules\\Module.JalleRix\\Resource\\FounDLL");

        /// <summary>
        /// Each entry has a one-letter prefix that GetProvince drops before matching, and list
        /// position sets the sort order; the first entry is the fallback for unmatched names.
        /// </summary>
        static public List<string> Provinces = new List<string>() {"A全国(及河北安徽新疆)",
            "B北京","C天津","E山西","N内蒙古","L辽宁","J吉林","H黑龙江","S上海","J江苏","Z浙江",
            "F福建","J江西","S山东","H河南","H湖北","H湖南","G广东","G广西","H海南","C重庆","S四川",
            "G贵州","Y云南","X西藏","S陕西","G甘肃省","Q青海","N宁夏" };
        /// <summary>
        /// Rescans the folder on every read.
        /// </summary>
        public List<FoundAdvFile> FoundDllFiles => GetFoundAdvFiles();

        public event PropertyChangedEventHandler PropertyChanged;

        public DelegateCommand<string> CurrentFoundAdvFileChanged { get; set; }

        public string _CurrentFoundAdvFile;
        public string CurrentFoundAdvFile
        {
            set
            {
                if (_CurrentFoundAdvFile != value)
                {
                    _CurrentFoundAdvFile = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentFoundAdvFile)));
                    CurrentFoundAdvFileChanged?.Execute(value);
                }
            }
            // When nothing has been set, the project's FoundationDBName is read once and cached.
            get => _CurrentFoundAdvFile ?? (_CurrentFoundAdvFile = ProjectBase.Instance.DbProject.PConfig.FoundationDBName);
        }

        public static List<FoundAdvFile> GetFoundAdvFiles()
        {
            return Directory.GetFiles(FilePath, "*.dll")
                .Select(f => new { f, name = Path.GetFileName(f) })
                .Select(a => new { a, p = GetProvince(a.name) })
                .Select(a =>
            new FoundAdvFile
            {
                Province = a.p,
                Name = Path.GetFileName(a.a.f),
                Code = Path.GetFileName(a.a.f),
                Path = a.a.f,
                ODR = Provinces.IndexOf(a.p)
            }).OrderBy(m => m.ODR).ToList();
        }

        public static string GetProvince(string s)
        {
            // "B北京" is tested as "北京"; the earliest matching entry wins.
            string b = Provinces.FirstOrDefault(m => s.Contains(m.Substring(1, m.Length - 1)));
            if(b==null || b== "水利部[2002]、隧洞掘进定额(TBM)、河北(2004)安徽(2008)新疆(2005)、水文.dll")
            {
                return Provinces.First();
            }
            return b;
        }
    }
}
