// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.ImageType (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public enum ImageType { Menu }
}
