/*
 * Provides a factory for TCtrlUtils through its nested class la. Each la instance records the
 * TCtrlUtils type handle, and __n44d8890f883820620ec58307 returns a new TCtrlUtils object.
 */
namespace ControlUtilsUnit
{
    using System;
    using Borland.Delphi;
    
    
    [TUnitName("ControlUtilsUnit")]
    public class TCtrlUtils
    {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class la : __na21253d601aa31a4612b438b
        {
            
            public la()
            {
                FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
            }
            
            static la()
            {
                bxn = new la();
                // Runs TCtrlUtils's static constructor, if it has not run already, once bxn has
                // been set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TCtrlUtils();
            }
        }
    }
}
