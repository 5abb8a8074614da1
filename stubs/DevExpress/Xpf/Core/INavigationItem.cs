// Stand-in for the DevExpress type DevExpress.Xpf.Core.INavigationItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>An item a navigator shows for its client.</summary>
    public interface INavigationItem {
        DataTemplate PeekFormTemplate { get; }
    }
}
