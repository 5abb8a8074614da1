// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Helpers.DialogsShellHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Dialogs.Core.Base.Helpers {
    /// <summary>
    /// This stub ignores every argument, giving false and null; the DevExpress helper inspects the
    /// pidl and resolves the path.
    /// </summary>
    public static class DialogsShellHelper {
        public static bool IsDesktopFolder(IntPtr pidl) {
            return false;
        }
        public static IShellObjectFolder ConvertPathToShellFolder(string path, IMessagesProvider messagesProvider) {
            return null;
        }
    }
}
