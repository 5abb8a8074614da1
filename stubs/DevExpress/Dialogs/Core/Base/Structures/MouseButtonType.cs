// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Base.Structures.MouseButtonType (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Base.Structures {
    public enum MouseButtonType { Left, Right, Middle, XButton1, XButton2 }
}
