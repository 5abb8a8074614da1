// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.SingleObjectEnumerator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    /// <summary>Enumerates one object.</summary>
    public class SingleObjectEnumerator : IEnumerator {
        readonly object item;
        int position = -1;
        public SingleObjectEnumerator(object item) { this.item = item; }
        public object Current { get { return item; } }
        public bool MoveNext() { return ++position == 0; }
        public void Reset() { position = -1; }
    }
}
