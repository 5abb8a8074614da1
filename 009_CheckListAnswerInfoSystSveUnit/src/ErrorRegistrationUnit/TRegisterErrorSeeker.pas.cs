/*
 * Nested class fm stands in for TRegisterErrorSeeker. It records the type handle and keeps one fm
 * in bsb. Its factory returns a new TRegisterErrorSeeker as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace ErrorRegistrationUnit
{
    [Borland.Delphi.TUnitName("ErrorRegistrationUnit")]
    public partial class TRegisterErrorSeeker : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fm : __na21253d601aa31a4612b438b
        {
            
            public fm()
            {
                FInstanceTypeHandle = typeof(TRegisterErrorSeeker).TypeHandle;
            }
            
            static fm()
            {
                bsb = new fm();
                // bsb is assigned before TRegisterErrorSeeker's class constructor is forced.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegisterErrorSeeker).TypeHandle);
            }

            /// <summary>
            /// The factory is internal, so only code in the same assembly can call it.
            /// </summary>
            internal virtual object __n44d8890f883820620ec58307()
            {
                return new TRegisterErrorSeeker();
            }
        }
    }
}
