// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.NativeMethods (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Base {
    public static class NativeMethods {
        public static class Shell {
            public static bool ILIsEqual(IntPtr pidl1, IntPtr pidl2) {
                return pidl1 == pidl2;
            }
        }
    }
}
