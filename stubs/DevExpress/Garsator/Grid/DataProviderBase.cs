// Stand-in for the DevExpress type DevExpress.Garsator.Grid.DataProviderBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using System.Linq;
    /// <summary>The rows a view shows, by row index.</summary>
    public class DataProviderBase {
        readonly Func<IList> rows;
        public DataProviderBase(Func<IList> rows) { this.rows = rows; }
        public int DataRowCount { get { return rows()?.Count ?? 0; } }
        public object GetRowValue(int listIndex) { return rows()[listIndex]; }
    }
}
