using System.Collections.Generic;
using Borland.Delphi;

namespace AccountIntervalUnit
{
    /// <summary>Which balances of an interval's accounts count: all (kBoth), those of zero or more (kDebit), those of zero or less (kCredit).</summary>
    [TUnitName("AccountIntervalUnit")]
    public enum TIntervalInfoKind
    {
        kBoth,
        kDebit,
        kCredit
    }

    /// <summary>A part of an account interval, with the balances it counts.</summary>
    [TUnitName("AccountIntervalUnit")]
    public abstract class TCustomIntervalInfo
    {
        public TIntervalInfoKind Kind;

        public abstract bool ContainsAccount(string AAccountId);

        protected string KindPrefix()
        {
            return Kind == TIntervalInfoKind.kDebit ? "+" : Kind == TIntervalInfoKind.kCredit ? "-" : "";
        }
    }

    /// <summary>An account id or a range "from-to" (ids compared as numbers where both are numbers, else as text).</summary>
    [TUnitName("AccountIntervalUnit")]
    public class TIntervalInfo : TCustomIntervalInfo
    {
        public string StartId;
        public string StopId;

        public override bool ContainsAccount(string AAccountId)
        {
            return TIntervalInfoList.Compare(AAccountId, StartId) >= 0 && TIntervalInfoList.Compare(AAccountId, StopId) <= 0;
        }

        public override string ToString()
        {
            return KindPrefix() + (StartId == StopId ? StartId : StartId + "-" + StopId);
        }
    }

    /// <summary>An account group "#19": the accounts whose ids start with the group's id.</summary>
    [TUnitName("AccountIntervalUnit")]
    public class TGroupIntervalInfo : TCustomIntervalInfo
    {
        public string GroupId;

        public override bool ContainsAccount(string AAccountId)
        {
            return (AAccountId ?? "").StartsWith(GroupId, System.StringComparison.Ordinal);
        }

        public override string ToString()
        {
            return KindPrefix() + "#" + GroupId;
        }
    }

    /// <summary>
    /// An account interval as the user writes it: parts separated by ',' or ';', each an account id or a range "from-to",
    /// or an account group "#19"; a part may begin with "+" (only the accounts' debit balances count) or "-" (only
    /// their credit balances), e.g. "1000-1999,3000,-#27".
    /// </summary>
    [TUnitName("AccountIntervalUnit")]
    public class TIntervalInfoList
    {
        readonly List<TCustomIntervalInfo> FItems = new List<TCustomIntervalInfo>();

        /// <summary>AOwnsObjects: the list owns its parts (as a TObjectList); nothing else to do here.</summary>
        public TIntervalInfoList(bool AOwnsObjects)
        {
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public TCustomIntervalInfo get_Intervals(int Index)
        {
            return FItems[Index];
        }

        /// <summary>
        /// Reads the interval; false when it holds no part or a part lacks an id. The flag's meaning is shown nowhere; it is
        /// not read.
        /// </summary>
        public bool Parse(string AText, bool AFlag)
        {
            FItems.Clear();
            foreach (string Part in (AText ?? "").Split(',', ';'))
            {
                string P = Part.Trim();
                if (P.Length == 0)
                    continue;
                TIntervalInfoKind Kind = TIntervalInfoKind.kBoth;
                if (P[0] == '+' || P[0] == '-')
                {
                    Kind = P[0] == '+' ? TIntervalInfoKind.kDebit : TIntervalInfoKind.kCredit;
                    P = P.Substring(1).Trim();
                }
                if (P.StartsWith("#"))
                {
                    string GroupId = P.Substring(1).Trim();
                    if (GroupId.Length == 0)
                        return Fail();
                    FItems.Add(new TGroupIntervalInfo { Kind = Kind, GroupId = GroupId });
                    continue;
                }
                int Dash = P.IndexOf('-', 1 < P.Length ? 1 : 0);
                string From = Dash < 0 ? P : P.Substring(0, Dash).Trim();
                string To = Dash < 0 ? P : P.Substring(Dash + 1).Trim();
                if (From.Length == 0 || To.Length == 0)
                    return Fail();
                FItems.Add(new TIntervalInfo { Kind = Kind, StartId = From, StopId = To });
            }
            return FItems.Count > 0;
        }

        bool Fail()
        {
            FItems.Clear();
            return false;
        }

        /// <summary>Whether the account id lies in one of the parts. The flag's meaning is shown nowhere; it is not read.</summary>
        public bool ContainsAccount(string AAccountId, bool AFlag)
        {
            foreach (TCustomIntervalInfo Item in FItems)
                if (Item.ContainsAccount(AAccountId))
                    return true;
            return false;
        }

        /// <summary>The interval as it is written back: its parts, ", " between them.</summary>
        public override string ToString()
        {
            return string.Join(", ", FItems);
        }

        /// <summary>Account ids compare as numbers where both are numbers, else as text.</summary>
        internal static int Compare(string A, string B)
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
