// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.FolderBrowserDialogController.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs {
    class FolderBrowserDialogController : DialogControllerBase {
        public bool ShowNewFolderButton { get; set; }
        public string Description { get; set; }
        public override string GetAcceptButtonName() {
            return "OK";
        }
        public override string GetCancelButtonName() {
            return "Cancel";
        }
    }
}
