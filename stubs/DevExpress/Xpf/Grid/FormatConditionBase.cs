// Stand-in for the DevExpress type DevExpress.Xpf.Grid.FormatConditionBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A conditional format of a column.</summary>
    public class FormatConditionBase : DependencyObject {
        public string FieldName { get; set; }
        public string Expression { get; set; }
        public bool ApplyToRow { get; set; }
        public bool IsEnabled { get; set; } = true;
    }
}
