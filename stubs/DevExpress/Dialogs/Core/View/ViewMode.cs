// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.ViewMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.View {
    public enum ViewMode { Details, ExtraLarge, LargeIcons, MediumIcons, SmallIcons, List, Tiles, Content }
}
