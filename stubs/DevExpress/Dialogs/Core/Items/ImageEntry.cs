// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Items.ImageEntry (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Items {
    public class ImageEntry {
    }
}
