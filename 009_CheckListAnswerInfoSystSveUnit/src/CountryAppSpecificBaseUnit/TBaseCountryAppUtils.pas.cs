/*
 * Nested class fv stands in for TBaseCountryAppUtils. It records the type handle, keeps one fv in
 * bsk, and its factory method returns a new TBaseCountryAppUtils as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace CountryAppSpecificBaseUnit
{
    [Borland.Delphi.TUnitName("CountryAppSpecificBaseUnit")]
    public partial class TBaseCountryAppUtils
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fv : __na21253d601aa31a4612b438b
        {
            public fv()
            {
                FInstanceTypeHandle = typeof(TBaseCountryAppUtils).TypeHandle;
            }
            
            static fv()
            {
                bsk = new fv();
                // bsk is set before TBaseCountryAppUtils's class constructor is forced, so it is
                // assigned if that code reads it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseCountryAppUtils).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TBaseCountryAppUtils();
            }
        }
    }
}
