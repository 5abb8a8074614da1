/*
 * Nested class ft stands in for TAuditBasic. It records TAuditBasic's type handle, keeps one
 * shared ft in bsi, and its factory method returns a new TAuditBasic as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace AuditBasicUnit
{
    [Borland.Delphi.TUnitName("AuditBasicUnit")]
    public partial class TAuditBasic
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ft : __na21253d601aa31a4612b438b
        {
            
            public ft()
            {
                FInstanceTypeHandle = typeof(TAuditBasic).TypeHandle;
            }

            static ft()
            {
                bsi = new ft();
                // bsi is assigned before TAuditBasic's class constructor is forced, so it is
                // already set if that constructor reads it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditBasic).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                // Every call creates a fresh TAuditBasic, while bsi keeps the one ft.
                return new TAuditBasic();
            }
        }
    }
}
