// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridColumnWidth (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public struct GridColumnWidth {
        public GridColumnWidth(double value) {
            Value = value;
        }
        public double Value { get; private set; }
        /// <summary>A width in pixels.</summary>
        public static implicit operator GridColumnWidth(double value) { return new GridColumnWidth(value); }
    }
}
