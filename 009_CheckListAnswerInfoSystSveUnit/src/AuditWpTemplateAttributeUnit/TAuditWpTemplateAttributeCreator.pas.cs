/*
 * Nested class fk stands in for TAuditWpTemplateAttributeCreator, an
 * IWordProcessorAttributeCreator. Its constructor records the type handle, and its static
 * constructor keeps one fk in brz. Its factory method hands back a new creator as an object.
 */
using System;
using Borland.Delphi;
using WordProcessorAttributes;

namespace AuditWpTemplateAttributeUnit
{
    [Borland.Delphi.TUnitName("AuditWpTemplateAttributeUnit")]
    public partial class TAuditWpTemplateAttributeCreator : IWordProcessorAttributeCreator
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fk : __na21253d601aa31a4612b438b
        {
            
            public fk()
            {
                FInstanceTypeHandle = typeof(TAuditWpTemplateAttributeCreator).TypeHandle;
            }
            
            static fk()
            {
                brz = new fk();
                // brz is assigned before TAuditWpTemplateAttributeCreator's class constructor is
                // forced, so that code can see it set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditWpTemplateAttributeCreator).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAuditWpTemplateAttributeCreator();
            }
        }
    }
}
