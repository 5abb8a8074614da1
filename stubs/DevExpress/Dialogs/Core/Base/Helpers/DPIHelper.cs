// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Helpers.DPIHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Dialogs.Core.Base.Helpers {
    public static class DPIHelper {
        public static double GetScaleFactor() {
            return 1d;
        }
    }
}
