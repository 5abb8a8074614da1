// Stand-in for VIBlend's vNavItemEventArgs: names the item an event is about.
using System;

namespace VIBlend.WinForms.Controls
{
    public class vNavItemEventArgs : EventArgs
    {
        private readonly vNavPaneItem item;

        public vNavItemEventArgs(vNavPaneItem item)
        {
            this.item = item;
        }

        public vNavPaneItem Item
        {
            get { return item; }
        }
    }
}
