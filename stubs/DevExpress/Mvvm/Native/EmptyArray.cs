// Stand-in for the DevExpress type DevExpress.Mvvm.Native.EmptyArray<T> (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Mvvm.Native {
    public static class EmptyArray<T> {
        public static readonly T[] Instance = new T[0];
    }
}
