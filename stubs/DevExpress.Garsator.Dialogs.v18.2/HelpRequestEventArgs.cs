// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Dialogs.v18.2: type DevExpress.Garsator.Dialogs.HelpRequestEventArgs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Dialogs {
    public class HelpRequestEventArgs : EventArgs {
    }
}
