// Stand-in for the DevExpress type DevExpress.Xpf.Grid.CardViewHitInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public class CardViewHitInfo {
        public CardViewHitInfo(int rowHandle, bool isDataArea) {
            RowHandle = rowHandle;
            IsDataArea = isDataArea;
        }
        public int RowHandle { get; private set; }
        public bool IsDataArea { get; private set; }
    }
}
