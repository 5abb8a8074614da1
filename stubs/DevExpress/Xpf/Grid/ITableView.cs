// Stand-in for the DevExpress type DevExpress.Xpf.Grid.ITableView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using DevExpress.Xpf.Grid.EditForm;
    /// <summary>What table and tree list views share: indicator, edit form and conditional formats.</summary>
    public interface ITableView {
        DataViewBase ViewBase { get; }
        double IndicatorWidth { get; set; }
        DataTemplate RowIndicatorContentTemplate { get; set; }
        DataTemplate EditFormTemplate { get; set; }
        EditFormShowMode EditFormShowMode { get; set; }
        EditFormPostMode EditFormPostMode { get; set; }
        bool ShowEditFormOnDoubleClick { get; set; }
        bool ShowEditFormOnEnterKey { get; set; }
        FormatConditionCollection FormatConditions { get; }
        bool UseEvenRowBackground { get; set; }
        /// <summary>What is under the element (row handle).</summary>
        IDataViewHitInfo CalcHitInfo(DependencyObject d);
        void ShowEditForm();
        void HideEditForm();
    }
}
