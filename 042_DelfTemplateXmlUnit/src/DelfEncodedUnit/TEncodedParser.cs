/*
 * Supplies a metaclass object for TEncodedParser: its static constructor sets Instance and forces
 * TEncodedParser's own static initialization, and Create returns a new parser, typed as object.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfEncodedUnit
{
    [TUnitName("DelfEncodedUnit")]
    public partial class TEncodedParser
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TEncodedParser).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEncodedParser).TypeHandle);
            }

            public virtual object Create()
            {
                return new TEncodedParser();
            }
        }
    }
}
