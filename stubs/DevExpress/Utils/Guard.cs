// Stand-in for the DevExpress type DevExpress.Utils.Guard (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Utils {
    /// <summary>Argument checks.</summary>
    public static class Guard {
        public static void ArgumentNotNull(object value, string name) {
            if(value == null) throw new ArgumentNullException(name);
        }
    }
}
