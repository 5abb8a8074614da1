// Stand-in for Borland.Vcl.Units.SysUtilsPort: the SysUtils string routines as the ported units call them.
namespace Borland.Vcl.Units
{
    public sealed class SysUtilsPort
    {
        /// <summary>Ordinal (case-sensitive) comparison: below, equal to or above 0.</summary>
        public static int CompareStr(string S1, string S2) { return SysUtils.CompareStr(S1, S2); }
    }
}
