/*
 * Names three row header kinds, rhNone, rhRow and rhCol0, each stored in a byte.
 */
using Borland.Delphi;

namespace AuditPrint
{
    [Borland.Delphi.TUnitName("AuditPrint")]
    public enum TRowHeaderType : byte
    {
        rhNone,
        rhRow,
        rhCol0
    }
}
