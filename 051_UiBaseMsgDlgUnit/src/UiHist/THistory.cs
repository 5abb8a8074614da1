using System.Collections.Generic;
using Borland.Delphi;

namespace UiHist
{
    /// <summary>
    /// What the user entered in the program's dialog fields, one list per history id, the latest
    /// first (an entry entered again moves to the top); kept while the program runs.
    /// </summary>
    [TUnitName("UiHist")]
    public static class THistory
    {
        static readonly Dictionary<byte, List<string>> FLists = new Dictionary<byte, List<string>>();

        /// <summary>The entries of the history, the latest first.</summary>
        public static string[] GetItems(byte HistId)
        {
            List<string> List;
            lock (FLists)
                return FLists.TryGetValue(HistId, out List) ? List.ToArray() : new string[0];
        }

        /// <summary>Puts the entry at the top of the history (an empty entry is not kept).</summary>
        public static void AddValue(byte HistId, string Value)
        {
            if (string.IsNullOrEmpty(Value))
                return;
            lock (FLists)
            {
                List<string> List;
                if (!FLists.TryGetValue(HistId, out List))
                    FLists[HistId] = List = new List<string>();
                List.Remove(Value);
                List.Insert(0, Value);
            }
        }
    }
}
