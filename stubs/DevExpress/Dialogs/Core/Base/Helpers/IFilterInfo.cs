// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Helpers.IFilterInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Dialogs.Core.Base.Helpers {
    public interface IFilterInfo {
        bool Match(IShellObject item);
    }
}
