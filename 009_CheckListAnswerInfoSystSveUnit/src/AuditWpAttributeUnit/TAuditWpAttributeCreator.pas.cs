/*
 * Nested class fi stands in for TAuditWpAttributeCreator, an IWordProcessorAttributeCreator. Its
 * constructor records the type handle, and its static constructor keeps one fi in brx. Its factory
 * method returns a new creator on each call.
 */
using System;
using Borland.Delphi;
using WordProcessorAttributes;

namespace AuditWpAttributeUnit
{
    [Borland.Delphi.TUnitName("AuditWpAttributeUnit")]
    public partial class TAuditWpAttributeCreator : IWordProcessorAttributeCreator
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fi : __na21253d601aa31a4612b438b
        {
            
            public fi()
            {
                FInstanceTypeHandle = typeof(TAuditWpAttributeCreator).TypeHandle;
            }
            
            static fi()
            {
                brx = new fi();
                // This runs after brx is set, so TAuditWpAttributeCreator's class constructor
                // finds brx assigned if it reads it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditWpAttributeCreator).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAuditWpAttributeCreator();
            }
        }
    }
}
