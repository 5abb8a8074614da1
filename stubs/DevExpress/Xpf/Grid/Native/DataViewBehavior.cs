// Stand-in for the DevExpress type DevExpress.Xpf.Grid.Native.DataViewBehavior (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.Native {
    public abstract class DataViewBehavior {
        protected DataViewBehavior(DataViewBase view) {
            View = view;
        }
        public DataViewBase View { get; private set; }
        public virtual void MakeColumnVisible(BaseColumn column) {
        }
    }
}
