// Stand-in for the DevExpress type DevExpress.Xpf.Bars.PopupMenu (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    using System.Collections.ObjectModel;
    using System.Windows.Controls.Primitives;
    /// <summary>A popup that lists bar items.</summary>
    public class PopupMenu : Popup {
        /// <summary>Raised before the menu opens.</summary>
        public event System.ComponentModel.CancelEventHandler Opening;
        protected override void OnOpened(EventArgs e) { Opening?.Invoke(this, new System.ComponentModel.CancelEventArgs()); base.OnOpened(e); }
        public ObservableCollection<IBarItem> Items { get; } = new ObservableCollection<IBarItem>();
    }
}
