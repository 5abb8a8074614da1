/*
 * The states of a child query: not started, running, canceled or finished.
 */
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Dialogs.Helpers;

namespace DevExpress.Xpf.Dialogs.Controls.Native {
    enum QueryStatus {
        None,
        Processing,
        Canceled,
        Done
    }
}
