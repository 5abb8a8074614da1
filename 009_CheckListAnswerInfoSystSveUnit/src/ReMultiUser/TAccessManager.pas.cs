/*
 * Nested class fa stands in for TAccessManager, which is IDisposable. It records the type handle,
 * keeps one fa in brp, and its factory method returns a new TAccessManager as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace ReMultiUser
{
    [Borland.Delphi.TUnitName("ReMultiUser")]
    public partial class TAccessManager : System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fa : __na21253d601aa31a4612b438b
        {
            
            public fa()
            {
                FInstanceTypeHandle = typeof(TAccessManager).TypeHandle;
            }

            static fa()
            {
                brp = new fa();
                // brp is set first, so TAccessManager's class constructor finds it assigned if it
                // reads it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessManager).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAccessManager();
            }
        }
    }
}
