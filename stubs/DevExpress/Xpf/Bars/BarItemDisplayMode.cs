// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarItemDisplayMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    public enum BarItemDisplayMode { Default, Content, ContentAndGlyph }
}
