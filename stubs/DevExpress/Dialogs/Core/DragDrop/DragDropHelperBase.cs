// Stand-in for the DevExpress type DevExpress.Dialogs.Core.DragDrop.DragDropHelperBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.DragDrop {
    public abstract class DragDropHelperBase : IDisposable {
        public virtual void Dispose() {
        }
    }
}
