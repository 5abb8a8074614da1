// Stand-in for the DevExpress type DevExpress.Mvvm.Native.ListHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.Native {
    using System.Linq;
    /// <summary>List comparison.</summary>
    public static class ListHelper {
        public static bool AreEqual<T>(IList<T> first, IList<T> second) {
            if(first == null || second == null) return first == second;
            return first.Count == second.Count && first.SequenceEqual(second);
        }
    }
}
