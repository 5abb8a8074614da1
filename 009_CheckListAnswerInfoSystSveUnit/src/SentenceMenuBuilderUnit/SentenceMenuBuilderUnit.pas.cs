/*
 * Nested class fx stands in for TSentenceMenuBuilder. It records the type handle, keeps one fx in
 * bsm, and its factory method returns a new TSentenceMenuBuilder as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace SentenceMenuBuilderUnit
{
    [Borland.Delphi.TUnitName("SentenceMenuBuilderUnit")]
    public partial class TSentenceMenuBuilder
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fx : __na21253d601aa31a4612b438b
        {
            
            public fx()
            {
                FInstanceTypeHandle = typeof(TSentenceMenuBuilder).TypeHandle;
            }
            
            static fx()
            {
                bsm = new fx();
                // bsm is set before TSentenceMenuBuilder's class constructor is forced.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSentenceMenuBuilder).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TSentenceMenuBuilder();
            }
        }
    }
}
