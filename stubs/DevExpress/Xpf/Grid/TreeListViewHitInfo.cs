// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListViewHitInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public class TreeListViewHitInfo : IDataViewHitInfo {
        public TreeListViewHitInfo(int rowHandle, bool inColumnPanel, bool isDataArea) {
            RowHandle = rowHandle;
            InColumnPanel = inColumnPanel;
            IsDataArea = isDataArea;
        }
        public int RowHandle { get; private set; }
        public bool InRow { get { return RowHandle >= 0; } }
        public bool InColumnPanel { get; private set; }
        public bool IsDataArea { get; private set; }
    }
}
