// Stand-in for the DevExpress type DevExpress.Utils.DefaultBoolean (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Utils {
    public enum DefaultBoolean { True, False, Default }
}
