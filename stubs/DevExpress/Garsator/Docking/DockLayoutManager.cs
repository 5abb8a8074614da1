// Stand-in for the DevExpress type DevExpress.Garsator.Docking.DockLayoutManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Docking {
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Markup;
    /// <summary>Shows its layout root, with its floating and auto-hidden groups.</summary>
    [ContentProperty("LayoutRoot")]
    public class DockLayoutManager : ContentControl {
        public LayoutGroup LayoutRoot { get { return Content as LayoutGroup; } set { Content = value; } }
        public ObservableCollection<FloatGroup> FloatGroups { get; } = new ObservableCollection<FloatGroup>();
        public ObservableCollection<AutoHideGroup> AutoHideGroups { get; } = new ObservableCollection<AutoHideGroup>();
    }
}
