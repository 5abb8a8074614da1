/*
 * Nested class fw stands in for TAuditStorageUnit, which derives from TBaseAppStorageUnit and
 * implements IAppData. The fw constructor records the type handle and a class parent taken from
 * TBaseAppStorageUnit. The static constructor keeps one fw in bsl. The factory method returns a
 * new TAuditStorageUnit.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using BaseAppStorageUnit;
using TaStatementUnit;

namespace AuditStorageUnit
{
    [Borland.Delphi.TUnitName("AuditStorageUnit")]
    public partial class TAuditStorageUnit : TBaseAppStorageUnit, IAppData
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fw : zs
        {
            public fw()
            {
                FInstanceTypeHandle = typeof(TAuditStorageUnit).TypeHandle;
                // FClassParent comes from TBaseAppStorageUnit, which is the base class of
                // TAuditStorageUnit, so the recorded parent matches the real inheritance.
                FClassParent = TBaseAppStorageUnit.zs.clz;
            }
            
            static fw()
            {
                bsl = new fw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditStorageUnit).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAuditStorageUnit();
            }
        }
    }
}
