// Stand-in for the DevExpress type DevExpress.Xpf.Core.ScrollBarMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    public enum ScrollBarMode { Standard, TouchOverlap }
}
