/*
 * Nested class fj stands in for TAuditWpTemplateAttribute, which implements
 * IWordProcessorAttribute and IDisposable. It records the type handle, keeps one fj in bry, and
 * its factory method returns a new TAuditWpTemplateAttribute as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using WordProcessorAttributes;

namespace AuditWpTemplateAttributeUnit
{
    [Borland.Delphi.TUnitName("AuditWpTemplateAttributeUnit")]
    public partial class TAuditWpTemplateAttribute : IWordProcessorAttribute, System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fj : __na21253d601aa31a4612b438b
        {
            
            public fj()
            {
                FInstanceTypeHandle = typeof(TAuditWpTemplateAttribute).TypeHandle;
            }

            static fj()
            {
                bry = new fj();
                // bry is set first, then TAuditWpTemplateAttribute's class constructor is forced
                // if it has not already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditWpTemplateAttribute).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAuditWpTemplateAttribute();
            }
        }
    }
}
