/*
 * Supplies a metaclass for TCtrlUtils that stores the class's type handle and builds new
 * TCtrlUtils objects, with one shared metaclass instance created on first use.
 */
namespace ControlUtilsUnit;

using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

[TUnitName("ControlUtilsUnit")]
public class TCtrlUtils
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        protected internal static MetaClass Instance;
        
        
        static MetaClass()
        {
            // Instance is assigned before the outer class's static initialization is forced, so it
            // is already set while that initialization runs.
            Instance = new TCtrlUtils.MetaClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
        }
        
        public MetaClass()
        {
            this.FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
        }
        
        public virtual System.Object __n44d8890f883820620ec58307()
        {
            return new TCtrlUtils();
        }
    }
}
