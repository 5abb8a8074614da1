// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.DialogControllerBase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Xpf.Dialogs {
    abstract class DialogControllerBase {
        public TreeViewModel ShellModel { get; set; }
        public IntPtr Handle { get; set; }
        public event EventHandler HandleChanged;
        public event MakeNewFolderRequestEventHandler MakeNewFolderRequested;
        public event DialogClosingEventHandler DialogClosing;
        public abstract string GetAcceptButtonName();
        public abstract string GetCancelButtonName();
        public void CloseDialog(bool dialogResult) {
            DialogClosing?.Invoke(this, new DialogClosingEventArgs());
        }
        public void RequestMakeNewFolder(NewFolderRenameContext renameContext, NewFolderInfo folderInfo) {
            MakeNewFolderRequested?.Invoke(this, new MakeNewFolderRequestEventArgs(renameContext, folderInfo));
        }
    }
}
