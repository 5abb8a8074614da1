// Stand-in for the DevExpress type DevExpress.Xpf.Grid.DataBarFormatCondition (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A data bar drawn in the cells of a column.</summary>
    public class DataBarFormatCondition : FormatConditionBase {
        public string PredefinedFormatName { get; set; }
    }
}
