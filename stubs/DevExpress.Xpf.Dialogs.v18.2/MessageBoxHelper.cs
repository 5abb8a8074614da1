// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.MessageBoxHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Base.Helpers;

namespace DevExpress.Xpf.Dialogs {
    static class MessageBoxHelper {
        public static void ShowWrongPathMessageBox(IMessagesProvider messagesProvider, string wrongPath) {
            MessageBox.Show(wrongPath);
        }
    }
}
