// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Helpers.SpecialFoldersFilter (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Dialogs.Core.Base.Helpers {
    public class SpecialFoldersFilter : IFilterInfo {
        public static readonly IFilterInfo Filter = new SpecialFoldersFilter();
        public bool Match(IShellObject item) {
            return true;
        }
    }
}
