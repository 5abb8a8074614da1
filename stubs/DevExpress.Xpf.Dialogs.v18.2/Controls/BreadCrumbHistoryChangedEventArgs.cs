// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Controls.BreadCrumbHistoryChangedEventArgs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Controls {
    public class BreadCrumbHistoryChangedEventArgs : EventArgs {
        public BreadCrumbHistoryChangedEventArgs(IEnumerable<BreadCrumbHistoryItem> oldHistory, IEnumerable<BreadCrumbHistoryItem> newHistory) {
            OldHistory = oldHistory;
            NewHistory = newHistory;
        }
        public IEnumerable<BreadCrumbHistoryItem> OldHistory { get; private set; }
        public IEnumerable<BreadCrumbHistoryItem> NewHistory { get; private set; }
    }
}
