// Stand-in for the DevExpress type DevExpress.Xpf.Bars.PopupControlContainer (vendor library, not served).
using System;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars {
    /// <summary>Content that a bar item shows in a drop-down. The stand-in bars open no drop-down, so Opened is not raised.</summary>
    public class PopupControlContainer : ContentControl, IPopupControl {
        public event EventHandler Opened;
    }
}
