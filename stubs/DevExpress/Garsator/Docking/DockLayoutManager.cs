// Stand-in for the DevExpress type DevExpress.Garsator.Docking.DockLayoutManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Docking {
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Markup;
    /// <summary>Hosts a dock layout whose root is LayoutRoot, with its floating and auto-hidden groups.</summary>
    [ContentProperty("LayoutRoot")]
    public class DockLayoutManager : Control {
        public LayoutGroup LayoutRoot { get; set; }
        public ObservableCollection<FloatGroup> FloatGroups { get; } = new ObservableCollection<FloatGroup>();
        public ObservableCollection<AutoHideGroup> AutoHideGroups { get; } = new ObservableCollection<AutoHideGroup>();
    }
}
