// Stand-in for VIBlend's vNavPane: an accordion of items where the selected item is the expanded one.
using System;
using System.Windows.Forms;

namespace VIBlend.WinForms.Controls
{
    public class vNavPane : Panel
    {
        private readonly vNavPaneItemCollection items;

        public vNavPane()
        {
            items = new vNavPaneItemCollection(this);
        }

        public vNavPaneItemCollection Items
        {
            get { return items; }
        }

        /// <summary>Raised after SelectItem has expanded an item.</summary>
        public event EventHandler<vNavItemEventArgs> ItemSelected;

        /// <summary>Expands the item at index and collapses the others.</summary>
        public void SelectItem(int index)
        {
            for (int i = 0; i < items.Count; i++)
                items[i].IsExpanded = i == index;
            if (ItemSelected != null)
                ItemSelected(this, new vNavItemEventArgs(items[index]));
        }
    }
}
