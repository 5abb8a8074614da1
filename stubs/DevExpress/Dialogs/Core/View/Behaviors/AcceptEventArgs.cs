// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.Behaviors.AcceptEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.View.Behaviors {
    public class AcceptEventArgs : EventArgs {
        public AcceptEventArgs(AcceptInfo acceptInfo) {
            AcceptInfo = acceptInfo;
        }
        public AcceptInfo AcceptInfo { get; private set; }
    }
}
