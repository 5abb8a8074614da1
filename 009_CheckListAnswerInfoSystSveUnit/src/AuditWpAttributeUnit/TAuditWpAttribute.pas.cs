/*
 * Nested class fh stands in for TAuditWpAttribute, which implements IWordProcessorAttribute and
 * IDisposable. It records the type handle, keeps one fh in brw, and its factory method returns a
 * new TAuditWpAttribute as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using WordProcessorAttributes;

namespace AuditWpAttributeUnit
{
    [Borland.Delphi.TUnitName("AuditWpAttributeUnit")]
    public partial class TAuditWpAttribute : IWordProcessorAttribute, System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fh : __na21253d601aa31a4612b438b
        {
            
            public fh()
            {
                FInstanceTypeHandle = typeof(TAuditWpAttribute).TypeHandle;
            }

            static fh()
            {
                brw = new fh();
                // brw is already assigned when TAuditWpAttribute's class constructor is forced
                // here, if it has not run yet.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditWpAttribute).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAuditWpAttribute();
            }
        }
    }
}
