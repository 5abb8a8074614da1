// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Controls.BreadCrumbHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Controls {
    static class BreadCrumbHelper {
        public static object GetParentByPath(IBreadCrumbDataAdapter dataAdapter, string path) {
            int index = path.TrimEnd('\\').LastIndexOf('\\');
            return index < 0 ? null : dataAdapter.ParsePath(path.Substring(0, index + 1));
        }
    }
}
