// Stand-in for VIBlend's item list of a vNavPane: an added item is shown in the pane.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace VIBlend.WinForms.Controls
{
    public class vNavPaneItemCollection : Collection<vNavPaneItem>
    {
        private readonly vNavPane owner;

        internal vNavPaneItemCollection(vNavPane owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, vNavPaneItem item)
        {
            base.InsertItem(index, item);
            item.Dock = DockStyle.Top;
            owner.Controls.Add(item);
            owner.Controls.SetChildIndex(item, 0);
        }
    }
}
