// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarItemDisplayMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Bars {
    public enum BarItemDisplayMode { Default, Content, ContentAndGlyph }
}
