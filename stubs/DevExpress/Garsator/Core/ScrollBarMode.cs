// Stand-in for the DevExpress type DevExpress.Garsator.Core.ScrollBarMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Core {
    public enum ScrollBarMode { Standard, TouchOverlap }
}
