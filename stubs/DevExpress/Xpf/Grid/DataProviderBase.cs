// Stand-in for the DevExpress type DevExpress.Xpf.Grid.DataProviderBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using System.Linq;
    /// <summary>The rows a view shows, by row index: those of its grid, else of DataSource.</summary>
    public class DataProviderBase {
        readonly Func<IList> rows;
        public DataProviderBase() { }
        public DataProviderBase(Func<IList> rows) { this.rows = rows; }
        public object DataSource { get; set; }
        internal IList Rows { get { return rows?.Invoke() ?? DataSource as IList ?? (DataSource as IEnumerable)?.Cast<object>().ToList(); } }
        public int DataRowCount { get { return Rows?.Count ?? 0; } }
        public object GetRowValue(int listIndex) { return Rows[listIndex]; }
    }
}
