// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.Behaviors.ViewBehavior (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.View.Behaviors {
    public class ViewBehavior {
        public ContextMenuBehavior ContextMenuBehavior { get; set; }
    }
}
