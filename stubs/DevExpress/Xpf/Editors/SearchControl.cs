// Stand-in for the DevExpress type DevExpress.Xpf.Editors.SearchControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using DevExpress.Data.Filtering;
    /// <summary>A search box that filters the control of its ColumnProvider.</summary>
    public class SearchControl : Control {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl), new FrameworkPropertyMetadata(null, (d, e) => ((SearchControl)d).SearchTextChanged((string)e.OldValue, (string)e.NewValue)));
        public string SearchText { get { return (string)GetValue(SearchTextProperty); } set { SetValue(SearchTextProperty, value); } }
        public ISearchPanelColumnProviderBase ColumnProvider { get; set; }
        public ObservableCollection<string> MRU { get; set; }
        public FilterCondition FilterCondition { get; set; } = FilterCondition.Contains;
        public string NullText { get; set; }
        /// <summary>The editor that hosts this search box, if any.</summary>
        protected FrameworkElement GetEditorControl() { return DevExpress.Xpf.Core.Native.LayoutHelper.FindParentObject<PopupBaseEdit>(this); }
        protected virtual void SearchTextChanged(string oldValue, string newValue) {
            UpdateFilter();
        }
        protected virtual void UpdateFilter() {
            var provider = ColumnProvider;
            if(provider == null) return;
            var text = SearchText;
            CriteriaOperator criteria = string.IsNullOrEmpty(text) ? null : new SearchCriteriaOperator(text, FilterCondition);
            provider.UpdateFilter(text, FilterCondition, criteria);
        }
    }
}
