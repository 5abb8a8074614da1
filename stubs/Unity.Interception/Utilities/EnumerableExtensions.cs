// Stand-in for Unity.Interception.Utilities.EnumerableExtensions (Unity.Interception is not served): the ForEach the project calls.
using System;
using System.Collections.Generic;

namespace Unity.Interception.Utilities
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item in turn.</summary>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (var item in sequence) action(item);
        }
    }
}
