// Stand-in for the DevExpress type DevExpress.Xpf.Core.ThemedWindow (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>A window drawn with the application theme.</summary>
    public class ThemedWindow : DXWindow {
        public bool ShowBackButton { get; set; }
        public WindowTitleAlignment TitleAlignment { get; set; }
        public WindowKind ActualWindowKind { get; set; }
    }
}
