// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Structures.SIZE (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices;

namespace DevExpress.Dialogs.Core.Base.Structures {
    [StructLayout(LayoutKind.Sequential)]
    public struct SIZE {
        public int cx;
        public int cy;
        public SIZE(int cx, int cy) {
            this.cx = cx;
            this.cy = cy;
        }
    }
}
