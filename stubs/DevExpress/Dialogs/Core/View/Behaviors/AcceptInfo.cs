// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.Behaviors.AcceptInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.View.Behaviors {
    public class AcceptInfo {
        public AcceptInfo(string result) {
            Result = result;
        }
        public string Result { get; private set; }
    }
}
