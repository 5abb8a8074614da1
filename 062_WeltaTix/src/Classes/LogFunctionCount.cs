using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WeltaTix.Classes
{
    /// <summary>
    /// Counts how often each function of the program is used: every command adds its call-site id
    /// when run. The counts are kept in a text file ("id=count" a line) under the user's
    /// application data; App.OnStartup loads them, each Add writes them back.
    /// </summary>
    public static class LogFunctionCount
    {
        private static readonly Dictionary<string, int> FCounts = new Dictionary<string, int>();
        private static readonly object FLock = new object();

        public static string FileName
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cyvevia"), "FunctionCount.txt"); }
        }

        public static void Load()
        {
            lock (FLock)
            {
                FCounts.Clear();
                if (!File.Exists(FileName))
                    return;
                foreach (string LLine in File.ReadAllLines(FileName))
                {
                    int LPos = LLine.LastIndexOf('=');
                    int LCount;
                    if (LPos > 0 && int.TryParse(LLine.Substring(LPos + 1), out LCount))
                        FCounts[LLine.Substring(0, LPos)] = LCount;
                }
            }
        }

        public static void Add(string AId)
        {
            lock (FLock)
            {
                int LCount;
                FCounts.TryGetValue(AId, out LCount);
                FCounts[AId] = LCount + 1;
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                File.WriteAllLines(FileName, FCounts.Select(p => p.Key + "=" + p.Value).ToArray());
            }
        }
    }
}
