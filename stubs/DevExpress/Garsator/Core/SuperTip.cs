// Stand-in for the DevExpress type DevExpress.Garsator.Core.SuperTip (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Core {
    using System.Collections.ObjectModel;
    /// <summary>A tool tip made of items.</summary>
    public class SuperTip {
        public ObservableCollection<SuperTipItem> Items { get; } = new ObservableCollection<SuperTipItem>();
    }
}
