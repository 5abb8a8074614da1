// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.MakeNewFolderRequestEventArgs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Xpf.Dialogs {
    class MakeNewFolderRequestEventArgs : EventArgs {
        public MakeNewFolderRequestEventArgs(NewFolderRenameContext renameContext, NewFolderInfo folderInfo) {
            RenameContext = renameContext;
            FolderInfo = folderInfo;
        }
        public NewFolderRenameContext RenameContext { get; private set; }
        public NewFolderInfo FolderInfo { get; private set; }
    }
}
