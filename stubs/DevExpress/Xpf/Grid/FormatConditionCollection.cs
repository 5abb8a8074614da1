// Stand-in for the DevExpress type DevExpress.Xpf.Grid.FormatConditionCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using System.Collections.ObjectModel;
    /// <summary>The conditional formats of a view.</summary>
    public class FormatConditionCollection : ObservableCollection<FormatConditionBase> {
    }
}
