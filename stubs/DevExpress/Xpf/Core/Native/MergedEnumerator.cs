// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.MergedEnumerator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    /// <summary>Enumerates several enumerators one after another.</summary>
    public class MergedEnumerator : IEnumerator {
        readonly IEnumerator[] enumerators;
        int index;
        public MergedEnumerator(params IEnumerator[] enumerators) { this.enumerators = enumerators; }
        public object Current { get { return enumerators[index].Current; } }
        public bool MoveNext() {
            for(; index < enumerators.Length; index++)
                if(enumerators[index] != null && enumerators[index].MoveNext()) return true;
            return false;
        }
        public void Reset() { index = 0; foreach(var e in enumerators) e?.Reset(); }
    }
}
