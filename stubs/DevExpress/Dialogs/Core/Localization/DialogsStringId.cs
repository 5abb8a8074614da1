// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Localization.DialogsStringId (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Localization {
    public enum DialogsStringId { Item, DateModified, Type, Size, SelectAll, ExpandMenuItem, CollapseMenuItem }
}
