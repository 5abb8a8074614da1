/*
 * Provides a left outer join over in-memory sequences and a string comparer that decides equality
 * by substring containment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIZA.AppBase.Extensions
{
    public static class DbCacheLambdaExtension
    {
        /// <summary>
        /// Pairs each left item with every right item whose key matches, using GroupJoin and then
        /// SelectMany over DefaultIfEmpty. A left item with no match yields one tuple holding
        /// defaultRight. Example: left keys 1 and 2 with one right item keyed 1 give (1, r1) and
        /// (2, defaultRight).
        /// </summary>
        public static IEnumerable<Tuple<TLeft, TRight>> LeftJoin<TLeft, TRight, TKey>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, System.Func<TLeft, TKey> selectKeyLeft, System.Func<TRight, TKey> selectKeyRight, TRight defaultRight = default(TRight), IEqualityComparer<TKey> cmp = null)
        {
            if (cmp == null)
                cmp = EqualityComparer<TKey>.Default;
            return left.GroupJoin(right, selectKeyLeft, selectKeyRight, (x, y) => new { x, y }, cmp)
                .SelectMany(x => x.y.DefaultIfEmpty(defaultRight), (x, y) => new Tuple<TLeft, TRight>(x.x, y));
        }

        public sealed class CustomEqComparer : EqualityComparer<string>
        {
            /// <summary>
            /// Equal when the first string contains the second, so argument order matters.
            /// </summary>
            public override bool Equals(string Name, string Material_Type)
            {
                if (Name.Contains(Material_Type))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Every string hashes to 0, so all strings share one bucket and matching is decided by
            /// Equals alone.
            /// </summary>
            public override int GetHashCode(string obj)
            {
                return 0;
            }
        }
    }
}
