// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Items.IShellObject (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Items {
    public interface IShellObject : IDisposable {
        string DisplayText { get; }
        string FullText { get; }
        string FullPath { get; }
        bool CanRename { get; }
    }
}
