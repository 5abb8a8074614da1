// Stand-in for the DevExpress type DevExpress.Garsator.Grid.FormatConditionCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using System.Collections.ObjectModel;
    /// <summary>The conditional formats of a view.</summary>
    public class FormatConditionCollection : ObservableCollection<FormatConditionBase> {
    }
}
