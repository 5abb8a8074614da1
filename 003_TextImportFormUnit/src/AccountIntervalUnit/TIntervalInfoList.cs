using System.Collections.Generic;
using Borland.Delphi;

namespace AccountIntervalUnit
{
    /// <summary>
    /// An account interval as the user writes it: parts separated by ',' or ';', each an account id or a range "from-to"
    /// (ids compared as numbers where both are numbers, else as text), e.g. "1000-1999,3000".
    /// </summary>
    [TUnitName("AccountIntervalUnit")]
    public class TIntervalInfoList
    {
        readonly List<KeyValuePair<string, string>> FItems = new List<KeyValuePair<string, string>>();

        /// <summary>AOwnsObjects: the list owns its parts (as a TObjectList); nothing else to do here.</summary>
        public TIntervalInfoList(bool AOwnsObjects)
        {
        }

        /// <summary>
        /// Reads the interval; false when it holds no part or a range lacks a bound. The flag's meaning is shown nowhere;
        /// it is not read.
        /// </summary>
        public bool Parse(string AText, bool AFlag)
        {
            FItems.Clear();
            foreach (string Part in (AText ?? "").Split(',', ';'))
            {
                string P = Part.Trim();
                if (P.Length == 0)
                    continue;
                int Dash = P.IndexOf('-', 1);
                string From = Dash < 0 ? P : P.Substring(0, Dash).Trim();
                string To = Dash < 0 ? P : P.Substring(Dash + 1).Trim();
                if (From.Length == 0 || To.Length == 0)
                {
                    FItems.Clear();
                    return false;
                }
                FItems.Add(new KeyValuePair<string, string>(From, To));
            }
            return FItems.Count > 0;
        }

        /// <summary>Whether the account id lies in one of the parts. The flag's meaning is shown nowhere; it is not read.</summary>
        public bool ContainsAccount(string AAccountId, bool AFlag)
        {
            foreach (KeyValuePair<string, string> Item in FItems)
                if (Compare(AAccountId, Item.Key) >= 0 && Compare(AAccountId, Item.Value) <= 0)
                    return true;
            return false;
        }

        static int Compare(string A, string B)
        {
            long NA, NB;
            if (long.TryParse(A, out NA) && long.TryParse(B, out NB))
                return NA.CompareTo(NB);
            return string.CompareOrdinal(A, B);
        }

        public void Free()
        {
            FItems.Clear();
        }
    }
}
