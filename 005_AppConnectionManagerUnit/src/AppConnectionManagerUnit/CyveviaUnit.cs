/*
 * Declares a parameterless delegate returning a Boolean, and gives TCyveviaApplicationInfo a
 * nested helper that keeps one shared instance of itself, records the outer type's handle and
 * builds new TCyveviaApplicationInfo objects on request.
 */
using Borland.Delphi;
using System;

namespace AppConnectionManagerUnit {
    [TUnitName("AppConnectionManagerUnit")]
    public delegate Boolean TEmptyApplicationInstance();
}

namespace WelveDor {
    [TUnitName("WelveDor")]
    public class TCyveviaApplicationInfo {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public class f : __na21253d601aa31a4612b438b {
            /// <summary>
            /// Set once by the static constructor, before any other static member of f is used.
            /// </summary>
            public static f bb;

            public f() {
                FInstanceTypeHandle = typeof(TCyveviaApplicationInfo).TypeHandle;
            }

            static f() {
                bb = new f();
                // Runs TCyveviaApplicationInfo's static constructor up front, so its static state
                // exists before any instance is created here.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCyveviaApplicationInfo).TypeHandle);
            }

            /// <summary>
            /// Each call builds a fresh object with the parameterless constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() {
                return new TCyveviaApplicationInfo();
            }

        }

    }

}
