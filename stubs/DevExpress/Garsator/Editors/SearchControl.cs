// Stand-in for the DevExpress type DevExpress.Garsator.Editors.SearchControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Editors {
    public class SearchControl : Control {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl),
            new FrameworkPropertyMetadata(null, (d, e) => ((SearchControl)d).SearchTextChanged((string)e.OldValue, (string)e.NewValue)));
        public string SearchText {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }
        protected virtual void SearchTextChanged(string oldValue, string newValue) {
        }
    }
}
