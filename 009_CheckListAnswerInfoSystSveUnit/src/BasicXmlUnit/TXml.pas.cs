/*
 * Nested class fb stands in for TXml. It records TXml's type handle, keeps one fb in brq, and its
 * factory method returns a new TXml as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace BasicXmlUnit
{
    [Borland.Delphi.TUnitName("BasicXmlUnit")]
    public partial class TXml
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fb : __na21253d601aa31a4612b438b
        {
            
            public fb()
            {
                FInstanceTypeHandle = typeof(TXml).TypeHandle;
            }
            
            static fb()
            {
                brq = new fb();
                // brq is already assigned when TXml's class constructor is forced here.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXml).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TXml();
            }
        }
    }
}
