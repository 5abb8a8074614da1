/*
 * Gives TExprCalculation a single class object whose factory builds a calculation from a storage
 * unit, a destination address string and an expression string.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace MvCalculationUnit
{
    [TUnitNameAttribute("MvCalculationUnit")]
    public partial class TExprCalculation : MvModelUnit.IObserver
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TExprCalculation).TypeHandle; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TExprCalculation).TypeHandle);
            }
            
            /// <summary>
            /// Passes the three arguments in the same order to the constructor and returns the new
            /// observer as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string DestinationAddress, string ExprStr) { return new TExprCalculation(AppStorageUnit, DestinationAddress, ExprStr); }
            
        }
        
    }
    
}
