// Stand-in for the DevExpress type DevExpress.Xpf.Docking.FloatGroup (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    /// <summary>A group of panels floating in their own window.</summary>
    public class FloatGroup : LayoutGroup {
    }
}
