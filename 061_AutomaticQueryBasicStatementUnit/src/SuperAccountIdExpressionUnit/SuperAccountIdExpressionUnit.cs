using System;
using System.Collections.Generic;

namespace SuperAccountIdExpressionUnit.Units
{
    /// <summary>
    /// A list of account ids as the queries write it: items separated by ',' (or ';'), each an account id or an interval
    /// "from-to" ("1910, 1930-1939"). An id stands for itself and for the accounts under it (a super account: "19" holds
    /// 1910 and 1930); an interval holds the accounts whose ids, cut to the length of its bounds, lie between them.
    /// </summary>
    [Borland.Delphi.TUnitName("SuperAccountIdExpressionUnit")]
    public static class SuperAccountIdExpressionUnit
    {
        static List<string> Items(string AccountIdList)
        {
            List<string> Result = new List<string>();
            foreach (string Part in (AccountIdList ?? "").Split(',', ';'))
            {
                string Item = Part.Trim();
                int Dash = Item.IndexOf('-', 1 < Item.Length ? 1 : 0);
                if (Dash > 0)
                    Item = Item.Substring(0, Dash).Trim() + "-" + Item.Substring(Dash + 1).Trim();
                if (Item != "" && !Result.Contains(Item))
                    Result.Add(Item);
            }
            return Result;
        }

        /// <summary>The list as the queries keep it: its items trimmed, in their order, each once, joined by ", " ("" for none).</summary>
        public static string MakeAccountIdListProper(string AccountIdList)
        {
            return string.Join(", ", Items(AccountIdList));
        }

        /// <summary>The list's intervals and its single ids, each as a proper list.</summary>
        public static void SplitAccountIdListInTwoLists(string AccountIdList, out string IntervalList, out string SinglesList)
        {
            List<string> Intervals = new List<string>(), Singles = new List<string>();
            foreach (string Item in Items(AccountIdList))
                (Item.IndexOf('-') > 0 ? Intervals : Singles).Add(Item);
            IntervalList = string.Join(", ", Intervals);
            SinglesList = string.Join(", ", Singles);
        }

        /// <summary>Whether the account is in the list: one of its ids or an account under it, or in one of its intervals.</summary>
        public static bool IsAccountIdInList(string AccountId, string AccountIdList)
        {
            AccountId = (AccountId ?? "").Trim();
            foreach (string Item in Items(AccountIdList))
            {
                int Dash = Item.IndexOf('-');
                if (Dash < 0)
                {
                    if (AccountId.StartsWith(Item, StringComparison.Ordinal))
                        return true;
                }
                else if (Compare(AccountId, Item.Substring(0, Dash)) >= 0 && Compare(AccountId, Item.Substring(Dash + 1)) <= 0)
                    return true;
            }
            return false;
        }

        /// <summary>The account id cut to the bound's length, compared with it.</summary>
        static int Compare(string AccountId, string Bound)
        {
            return string.CompareOrdinal(AccountId.Length > Bound.Length ? AccountId.Substring(0, Bound.Length) : AccountId, Bound);
        }
    }
}
