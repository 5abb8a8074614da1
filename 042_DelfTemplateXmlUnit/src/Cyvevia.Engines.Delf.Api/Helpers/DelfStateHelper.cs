/*
 * Keeps one flag set per package id in a locked dictionary, with a null id keyed as the empty one;
 * SetFlag and ResetFlag store the current set with the flag added or removed.
 */
using System.Collections.Generic;
using Cyvevia.Engines.Delf.Api.Enums;

namespace Cyvevia.Engines.Delf.Api.Helpers
{
    /// <summary>The state flags of each package's engine, set and read by package id (none for a package never set).</summary>
    public static class DelfStateHelper
    {
        static readonly Dictionary<string, DelfInterfaceStateSet> FFlags = new Dictionary<string, DelfInterfaceStateSet>();

        public static void SetFlag(string PackageId, DelfInterfaceStateSet Flag)
        {
            lock (FFlags)
                FFlags[PackageId ?? ""] = Get(PackageId) | Flag;
        }

        public static void ResetFlag(string PackageId, DelfInterfaceStateSet Flag)
        {
            lock (FFlags)
                FFlags[PackageId ?? ""] = Get(PackageId) & ~Flag;
        }

        /// <summary>
        /// True when any bit of Flag is set, not only when all of them are.
        /// </summary>
        public static bool HasFlag(string PackageId, DelfInterfaceStateSet Flag)
        {
            lock (FFlags)
                return (Get(PackageId) & Flag) != 0;
        }

        /// <summary>
        /// Callers already hold the lock; an id never set gives 0, no flags.
        /// </summary>
        static DelfInterfaceStateSet Get(string PackageId)
        {
            DelfInterfaceStateSet Result;
            FFlags.TryGetValue(PackageId ?? "", out Result);
            return Result;
        }
    }
}
