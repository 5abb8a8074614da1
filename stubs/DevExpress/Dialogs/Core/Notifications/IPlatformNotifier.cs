// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Notifications.IPlatformNotifier (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Notifications {
    public interface IPlatformNotifier {
        IntPtr Handle { get; }
    }
}
