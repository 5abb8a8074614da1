// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Navigation.NavigationHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Navigation {
    public static class NavigationHelper {
        public static List<IntPtr> GetFullAbsolutePidlPaths(IntPtr path, IntPtr rootPidl) {
            return new List<IntPtr>();
        }
        public static void FreePidls(List<IntPtr> pidls, int startIndex) {
        }
    }
}
