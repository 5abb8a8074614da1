/*
 * Gives TDataRowManagerAttributeConvert a single class object whose factory builds an instance
 * from a row manager and an audit storage unit.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace DataRowManagerAttributeConvertUnit
{
    [TUnitNameAttribute("DataRowManagerAttributeConvertUnit")]
    public partial class TDataRowManagerAttributeConvert
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TDataRowManagerAttributeConvert).TypeHandle; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TDataRowManagerAttributeConvert).TypeHandle);
            }
            
            /// <summary>
            /// Forwards both arguments in the same order to the constructor and returns the new
            /// converter as object. Whatever null checks apply are left to that constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(AccountRows.TDataRowManager aRowManager, AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit) { return new TDataRowManagerAttributeConvert(aRowManager, aAuditStorageUnit); }
            
        }
        
    }
    
}
