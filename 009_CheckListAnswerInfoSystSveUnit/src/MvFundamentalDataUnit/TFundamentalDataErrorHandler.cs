/*
 * Gives TFundamentalDataErrorHandler a single class object with a parameterless factory. The
 * static constructor publishes Instance, then runs the handler's class constructor.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace MvFundamentalDataUnit
{
    [TUnitNameAttribute("MvFundamentalDataUnit")]
    public partial class TFundamentalDataErrorHandler : ErrorRegistrationUnit.IErrorSeeker
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TFundamentalDataErrorHandler).TypeHandle; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TFundamentalDataErrorHandler).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new handler built with no arguments.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new TFundamentalDataErrorHandler(); }
            
        }
        
    }
    
}
