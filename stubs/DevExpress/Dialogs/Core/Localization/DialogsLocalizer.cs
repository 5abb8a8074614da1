// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Localization.DialogsLocalizer (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Localization {
    public static class DialogsLocalizer {
        public static string GetString(DialogsStringId id) {
            return id.ToString();
        }
    }
}
