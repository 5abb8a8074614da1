// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Items.IShellObjectFolder (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Collections;
using DevExpress.Dialogs.Core.Base.Helpers;

namespace DevExpress.Dialogs.Core.Items {
    public interface IShellObjectFolder : IShellObject {
        IntPtr AbsolutePidl { get; }
        bool HasSubFolders { get; }
        bool CanCreateNewFolder { get; }
        ISubItemsInfo<IShellObjectFolder> SubFoldersInfo { get; }
        IMessagesProvider MessagesProvider { get; }
        event EventHandler Updated;
        NewFolderInfo CreateNewFolder();
        ImageEntry GetImageEntry(int size, double scaleFactor);
        IShellObjectFolder GetParentFolder();
    }
}
