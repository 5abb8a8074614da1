using System;
using Borland.Delphi;
using Borland.Vcl;

namespace MvNavigationTreeUnit
{
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TStatusRules : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fn : __na21253d601aa31a4612b438b
        {
            
            public fn()
            {
                FInstanceTypeHandle = typeof(TStatusRules).TypeHandle;
            }
            
            static fn()
            {
                bsc = new fn();
                // bsc is assigned before TStatusRules's class constructor is forced.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStatusRules).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TStatusRules();
            }
        }
    }
    
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TStatusObject
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fo : __na21253d601aa31a4612b438b
        {
            
            public fo()
            {
                FInstanceTypeHandle = typeof(TStatusObject).TypeHandle;
            }
            
            static fo()
            {
                bsd = new fo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStatusObject).TypeHandle);
            }

            /// <summary>
            /// Unlike fn's factory, this one needs arguments: the TStatus and the HasData flag go
            /// straight to the TStatusObject constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TStatus Status, bool HasData)
            {
                return new TStatusObject(Status, HasData);
            }
        }
    }
}
