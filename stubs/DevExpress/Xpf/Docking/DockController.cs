// Stand-in for the DevExpress type DevExpress.Xpf.Docking.DockController (vendor library, not served).
using System.Windows;
using DevExpress.Xpf.Layout.Core;
namespace DevExpress.Xpf.Docking {
    /// <summary>Moves items of a DockLayoutManager's layout (no floating or auto-hide in the stand-in).</summary>
    public class DockController {
        readonly DockLayoutManager manager;
        public DockController(DockLayoutManager manager) { this.manager = manager; }
        /// <summary>Moves the item into the target's group, before the target (Left, Top) or after it (Right, Bottom, Fill).</summary>
        public void Dock(BaseLayoutItem item, BaseLayoutItem target, DockType type) {
            var group = manager.FindGroupOf(target) ?? target as LayoutGroup;
            if(group == null || item == null || item == target) return;
            manager.FindGroupOf(item)?.Items.Remove(item);
            int index = group.Items.IndexOf(target);
            if(index < 0) { group.Items.Add(item); return; }
            group.Items.Insert(type == DockType.Left || type == DockType.Top ? index : index + 1, item);
        }
        /// <summary>Shows again an item that was hidden.</summary>
        public void Restore(DependencyObject item) {
            if(item is UIElement element) element.Visibility = Visibility.Visible;
        }
    }
}
