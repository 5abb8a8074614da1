// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Converters.PlatformHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Xpf.Dialogs.Converters {
    static class PlatformHelper {
        public static DialogFoldersViewerNode CreateFolderViewerNode(DialogFoldersViewer foldersViewer, IShellObjectFolder folder) {
            return new DialogFoldersViewerNode(foldersViewer, folder);
        }
        public static ImageSource GetImageCore(IShellObject item, Func<ImageEntry> getImageEntry) {
            return null;
        }
    }
}
