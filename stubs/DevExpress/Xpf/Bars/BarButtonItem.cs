// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarButtonItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>A button on a bar.</summary>
    public class BarButtonItem : BarItem {
        /// <summary>Raised on a click before the item's command runs.</summary>
        public event ItemClickEventHandler BeforeCommandExecute;
        public override void Execute(DependencyObject context) {
            BeforeCommandExecute?.Invoke(this, new ItemClickEventArgs(this) { Link = context as BarItemLink });
            base.Execute(context);
        }
        /// <summary>A click on one of the item's links: raises ItemClick and runs the command.</summary>
        protected virtual void OnItemClick(BarItemLink link, IBarItemLinkControl linkControl) {
            Execute(this);
        }
    }
}
