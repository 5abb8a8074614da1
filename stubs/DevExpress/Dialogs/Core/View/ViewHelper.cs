// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.ViewHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.View {
    public static class ViewHelper {
        public static ViewMode GetIcon_IconModeBySize(int iconSize) {
            if (iconSize >= 256)
                return ViewMode.ExtraLarge;
            if (iconSize >= 96)
                return ViewMode.LargeIcons;
            if (iconSize >= 48)
                return ViewMode.MediumIcons;
            return ViewMode.SmallIcons;
        }
    }
}
