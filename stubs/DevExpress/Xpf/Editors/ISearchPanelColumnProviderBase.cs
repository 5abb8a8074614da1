// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ISearchPanelColumnProviderBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Collections.ObjectModel;
    using DevExpress.Data.Filtering;
    /// <summary>What a search control asks of the control it filters.</summary>
    public interface ISearchPanelColumnProviderBase {
        ObservableCollection<string> CustomColumns { get; set; }
        string GetSearchText();
        void UpdateColumns(FilterByColumnsMode mode);
        bool UpdateFilter(string searchText, FilterCondition filterCondition, CriteriaOperator filterCriteria);
    }
}
