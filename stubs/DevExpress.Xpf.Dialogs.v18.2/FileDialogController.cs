// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.FileDialogController.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs {
    class FileDialogController : DialogControllerBase {
        public bool Multiselect { get; set; }
        public bool ShowHelp { get; set; }
        public override string GetAcceptButtonName() {
            return "Open";
        }
        public override string GetCancelButtonName() {
            return "Cancel";
        }
        public void RequestCloseDialog(string fileName) {
            CloseDialog(true);
        }
        public void RequestHelp() {
        }
    }
}
