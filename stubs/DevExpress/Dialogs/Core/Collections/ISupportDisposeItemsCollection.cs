// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Collections.ISupportDisposeItemsCollection<T> (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.Collections {
    public interface ISupportDisposeItemsCollection<T> : IEnumerable<T>, IDisposable {
    }
}
