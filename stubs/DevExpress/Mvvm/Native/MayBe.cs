// Stand-in for the DevExpress type DevExpress.Mvvm.Native.MayBe (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.Native {
    /// <summary>Null-propagating helpers: each runs the delegate only on a non-null input.</summary>
    public static class MayBe {
        public static TR With<TI, TR>(this TI input, Func<TI, TR> evaluator) where TI : class where TR : class {
            return input == null ? null : evaluator(input);
        }
        public static TR Return<TI, TR>(this TI input, Func<TI, TR> evaluator, Func<TR> fallback) where TI : class {
            return input != null ? evaluator(input) : (fallback != null ? fallback() : default(TR));
        }
        /// <summary>
        /// Returns nothing here; DevExpress MayBe.Do returns the input, or null for null input, so
        /// calls chain.
        /// </summary>
        public static void Do<TI>(this TI input, Action<TI> action) where TI : class {
            if(input != null) action(input);
        }
        public static TI If<TI>(this TI input, Func<TI, bool> evaluator) where TI : class {
            return input != null && evaluator(input) ? input : null;
        }
        public static TI IfNot<TI>(this TI input, Func<TI, bool> evaluator) where TI : class {
            return input != null && !evaluator(input) ? input : null;
        }
        public static TR DoWith<TI, TR>(this TI input, Func<TI, TR> evaluator) where TI : class {
            return input == null ? default(TR) : evaluator(input);
        }
    }
}
