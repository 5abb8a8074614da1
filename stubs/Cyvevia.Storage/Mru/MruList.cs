// Stand-in for the maker's recent-files list: the files last opened, newest first, kept in a text file under the user's application data.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Cyvevia.Storage.Mru
{
    public static class MruList
    {
        public const int MaxCount = 10;

        public static ObservableCollection<MruFile> Instance { get; } = new ObservableCollection<MruFile>();

        public static string ListFileName
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cyvevia"), "RecentFiles.txt"); }
        }

        /// <summary>Reads the kept list (one full file name a line).</summary>
        public static void Init()
        {
            Instance.Clear();
            if (!File.Exists(ListFileName))
                return;
            foreach (string LLine in File.ReadAllLines(ListFileName).Where(l => l.Trim() != ""))
                Instance.Add(new MruFile(LLine.Trim()));
            ValidateMaxLimit();
        }

        /// <summary>Puts the file at the top of the list (once) and keeps the list.</summary>
        public static void Add(string AFullName)
        {
            MruFile LOld = Instance.FirstOrDefault(f => string.Equals(Path.Combine(f.FilePath, f.FileName), AFullName, StringComparison.OrdinalIgnoreCase));
            if (LOld != null)
                Instance.Remove(LOld);
            Instance.Insert(0, new MruFile(AFullName));
            ValidateMaxLimit();
            Directory.CreateDirectory(Path.GetDirectoryName(ListFileName));
            File.WriteAllLines(ListFileName, Instance.Select(f => Path.Combine(f.FilePath, f.FileName)));
        }

        /// <summary>Drops the oldest files beyond MaxCount.</summary>
        public static void ValidateMaxLimit()
        {
            while (Instance.Count > MaxCount)
                Instance.RemoveAt(Instance.Count - 1);
        }
    }
}
