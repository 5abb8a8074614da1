// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Navigation.SearchTextChangeEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Navigation {
    public class SearchTextChangeEventArgs : EventArgs {
        public SearchTextChangeEventArgs(string searchText) {
            SearchText = searchText;
        }
        public string SearchText { get; private set; }
    }
}
