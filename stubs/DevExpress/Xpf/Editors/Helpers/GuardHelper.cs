// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Helpers.GuardHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Helpers {
    /// <summary>Argument checks.</summary>
    public static class GuardHelper {
        public static void ArgumentNotNull(object value, string name) {
            if(value == null) throw new ArgumentNullException(name);
        }
    }
}
