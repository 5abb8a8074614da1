// Stand-in for the DevExpress type DevExpress.Xpf.Editors.EditValueChangingEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    public delegate void EditValueChangingEventHandler(object sender, EditValueChangingEventArgs e);
}
