// Stand-in for the DevExpress type DevExpress.Garsator.Core.DXMessageBox (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Core {
    public static class DXMessageBox {
        public static MessageBoxResult Show(string messageBoxText) {
            return MessageBox.Show(messageBoxText);
        }
    }
}
