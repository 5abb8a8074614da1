// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Dialogs.v18.2: type DevExpress.Garsator.Dialogs.Controls.BreadCrumbHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Dialogs.Controls {
    static class BreadCrumbHelper {
        public static object GetParentByPath(IBreadCrumbDataAdapter dataAdapter, string path) {
            int index = path.TrimEnd('\\').LastIndexOf('\\');
            return index < 0 ? null : dataAdapter.ParsePath(path.Substring(0, index + 1));
        }
    }
}
