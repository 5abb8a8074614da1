// Stand-in for the DevExpress type DevExpress.Xpf.Core.SuperTip (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    using System.Collections.ObjectModel;
    /// <summary>A tool tip made of items.</summary>
    public class SuperTip {
        public ObservableCollection<SuperTipItem> Items { get; } = new ObservableCollection<SuperTipItem>();
    }
}
