using DevExpress.Utils;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Dialogs.Helpers;

namespace DevExpress.Garsator.Dialogs.Controls.Native {
    /// <summary>
    /// None is zero and is the default of an unset field.
    /// </summary>
    enum QueryStatus {
        None,
        Processing,
        Canceled,
        Done
    }
}
