// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Helpers.IMessagesProvider (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Base.Helpers {
    public interface IMessagesProvider {
    }
}
