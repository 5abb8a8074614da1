/*
 * Nested class fl stands in for TLog. It records TLog's type handle, keeps one fl in bsa, and its
 * factory method returns a new TLog as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace LogNetUnit
{
    [Borland.Delphi.TUnitName("LogNetUnit")]
    public partial class TLog
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fl : __na21253d601aa31a4612b438b
        {
            
            public fl()
            {
                FInstanceTypeHandle = typeof(TLog).TypeHandle;
            }
            
            static fl()
            {
                bsa = new fl();
                // bsa is set first, then TLog's class constructor is forced if it has not already
                // run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLog).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TLog();
            }
        }
    }
}
