/*
 * Nested class fp stands in for TRecordStreamMessageDatabase. It records the type handle, keeps
 * one fp in bse, and its factory method returns a new TRecordStreamMessageDatabase as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace RecordStreamMessageDatabaseUnit
{
    [Borland.Delphi.TUnitName("RecordStreamMessageDatabaseUnit")]
    public partial class TRecordStreamMessageDatabase
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fp : __na21253d601aa31a4612b438b
        {
            
            public fp()
            {
                FInstanceTypeHandle = typeof(TRecordStreamMessageDatabase).TypeHandle;
            }
            
            static fp()
            {
                bse = new fp();
                // bse is already assigned when TRecordStreamMessageDatabase's class constructor is
                // forced here.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRecordStreamMessageDatabase).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TRecordStreamMessageDatabase();
            }
        }
    }
}
