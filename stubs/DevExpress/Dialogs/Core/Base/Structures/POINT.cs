// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Structures.POINT (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices;

namespace DevExpress.Dialogs.Core.Base.Structures {
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT {
        public int x;
        public int y;
        public POINT(int x, int y) {
            this.x = x;
            this.y = y;
        }
    }
}
