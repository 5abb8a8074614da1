// Stand-in for the DevExpress type DevExpress.Dialogs.Core.TreeViewModel (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Navigation;
using DevExpress.Dialogs.Core.View;

namespace DevExpress.Dialogs.Core {
    public class TreeViewModel {
        public IEnumerable<IShellObjectFolder> RootFolders { get; set; }
        public NavigationController NavigationController { get; set; }
        public ViewController ViewController { get; set; }
        public event EventHandler RefreshImages;
    }
}
