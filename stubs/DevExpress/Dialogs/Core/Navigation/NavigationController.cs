// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Navigation.NavigationController (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Dialogs.Core.Navigation {
    public class NavigationController {
        public IShellObjectFolder CurrentFolder { get; set; }
        public IEnumerable<string> TypedPaths { get; set; }
        public event EventHandler CurrentFolderChanged;
        public event EventHandler<SearchTextChangeEventArgs> SearchTextChanged;
        public IntPtr QueryCurrentPath() {
            return CurrentFolder == null ? IntPtr.Zero : CurrentFolder.AbsolutePidl;
        }
        public void Search(string text) {
        }
    }
}
