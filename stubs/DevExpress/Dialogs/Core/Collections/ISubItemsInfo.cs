// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Collections.ISubItemsInfo<T> (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.Specialized;

namespace DevExpress.Dialogs.Core.Collections {
    public interface ISubItemsInfo<T> {
        event NotifyCollectionChangedEventHandler CollectionChanged;
        event EventHandler<T> SubItemUpdated;
        void DisposeSubItems();
        IEnumerable<T> GetCollectionLink();
        CollectionLinkCalculationInfo<T> GetCollectionLinkCalculationInfo();
    }
}
