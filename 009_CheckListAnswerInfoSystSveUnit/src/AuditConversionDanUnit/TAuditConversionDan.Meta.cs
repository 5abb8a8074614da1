/*
 * Gives TAuditConversionDan a single class object that derives from the TAuditConversion class
 * object and records it as its parent. A parameterless virtual factory returns a new
 * TAuditConversionDan.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace AuditConversionDanUnit
{
    [TUnitNameAttribute("AuditConversionDanUnit")]
    public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        new public partial class Meta : AuditConversionUnit.TAuditConversion.MetaTAuditConversion
        {
            /// <summary>
            /// Reading TAuditConversion.MetaTAuditConversion.Instance here runs the parent Meta's static
            /// constructor first, so the parent link is never left unset.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TAuditConversionDan).TypeHandle; FClassParent = AuditConversionUnit.TAuditConversion.MetaTAuditConversion.Instance; }
            static Meta()
            {
                // Instance is set first, so any static initialisation of TAuditConversionDan that
                // reads Meta.Instance already sees it.
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TAuditConversionDan).TypeHandle);
            }
            
            /// <summary>
            /// Declared virtual rather than override, so it adds a new parameterless factory at
            /// this level.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new TAuditConversionDan(); }
            
        }
        
    }
    
}
