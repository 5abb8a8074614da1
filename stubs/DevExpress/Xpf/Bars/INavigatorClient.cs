// Stand-in for the DevExpress type DevExpress.Xpf.Bars.INavigatorClient (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Core;
namespace DevExpress.Xpf.Bars {
    /// <summary>A control that an office navigation bar can drive.</summary>
    public interface INavigatorClient {
        IEnumerable<INavigationItem> Items { get; }
        IList<IBarManagerControllerAction> MenuActions { get; }
        INavigationItem SelectedItem { get; set; }
        bool AcceptsCompactNavigation { get; }
        int PeekFormShowDelay { get; }
        int PeekFormHideDelay { get; }
        bool Compact { get; set; }
        bool IsAttached { get; set; }
        int MaxVisibleItems { set; }
    }
}
