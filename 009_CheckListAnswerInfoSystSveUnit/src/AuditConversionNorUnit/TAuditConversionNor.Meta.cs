/*
 * Gives TAuditConversionNor a single class object derived from the TAuditConversion class object,
 * with a parameterless factory that returns a new TAuditConversionNor.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace AuditConversionNorUnit
{
    [TUnitNameAttribute("AuditConversionNorUnit")]
    public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        new public partial class Meta : AuditConversionUnit.TAuditConversion.MetaTAuditConversion
        {
            /// <summary>
            /// Reading the parent Meta's Instance runs that Meta's static constructor first if it
            /// has not run yet, so FClassParent is never left null.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TAuditConversionNor).TypeHandle; FClassParent = AuditConversionUnit.TAuditConversion.MetaTAuditConversion.Instance; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TAuditConversionNor).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307() { return new TAuditConversionNor(); }
            
        }
        
    }
    
}
