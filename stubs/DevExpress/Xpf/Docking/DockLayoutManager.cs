// Stand-in for the DevExpress type DevExpress.Xpf.Docking.DockLayoutManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Markup;
    /// <summary>Shows its layout root, with its floating and auto-hidden groups.</summary>
    [ContentProperty("LayoutRoot")]
    public class DockLayoutManager : ContentControl {
        public LayoutGroup LayoutRoot { get { return Content as LayoutGroup; } set { Content = value; } }
        public ObservableCollection<FloatGroup> FloatGroups { get; } = new ObservableCollection<FloatGroup>();
        public ObservableCollection<AutoHideGroup> AutoHideGroups { get; } = new ObservableCollection<AutoHideGroup>();
        /// <summary>Raised when the user finishes docking an item by drag; the stand-in has no drag docking, so it is never raised.</summary>
        public event EventHandler DockOperationCompleted;
        /// <summary>Makes the item the active one and, in its group, the selected tab.</summary>
        public void Activate(BaseLayoutItem item) {
            if(item == null) return;
            item.IsActive = true;
            var group = LogicalTreeHelper.GetParent(item) as LayoutGroup ?? FindGroup(LayoutRoot, item);
            if(group != null) group.SelectedTabIndex = group.Items.IndexOf(item);
        }
        DockController dockController;
        /// <summary>Moves the items of this layout.</summary>
        public DockController DockController { get { return dockController ?? (dockController = new DockController(this)); } }
        /// <summary>The group of the layout that holds the item (null when none does).</summary>
        internal LayoutGroup FindGroupOf(BaseLayoutItem item) { return FindGroup(LayoutRoot, item); }
        /// <summary>Writes the layout; the stand-in keeps no layout state beyond its live items, so nothing is written.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream) { }
        /// <summary>Reads a layout written by SaveLayoutToStream; nothing was written, so the layout stays as it is.</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream) { }
        static LayoutGroup FindGroup(LayoutGroup group, BaseLayoutItem item) {
            if(group == null) return null;
            if(group.Items.Contains(item)) return group;
            foreach(var child in group.Items) {
                var found = FindGroup(child as LayoutGroup, item);
                if(found != null) return found;
            }
            return null;
        }
    }
}
