/*
 * Supplies metaclass objects for the internal TDelfFormatSettings and the public TDelfFormatting.
 * Each one sets its Instance, forces its outer type's static initialization and builds new objects
 * with the parameterless constructor.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfFormattingUnit
{
    internal partial class TDelfFormatSettings
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDelfFormatSettings).TypeHandle;
            }

            /// <summary>
            /// Runs once, before MetaClass is first used. It assigns Instance, which runs the
            /// instance constructor above, and then runs TDelfFormatSettings' static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfFormatSettings).TypeHandle);
            }

            /// <summary>
            /// Create is internal, so only code in this assembly can call or override it, even
            /// though MetaClass itself is declared public.
            /// </summary>
            internal virtual object Create()
            {
                return new TDelfFormatSettings();
            }
        }
    }

    [TUnitName("DelfFormattingUnit")]
    public partial class TDelfFormatting
    {
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDelfFormatting).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfFormatting).TypeHandle);
            }

            public virtual object Create()
            {
                return new TDelfFormatting();
            }
        }
    }
}
