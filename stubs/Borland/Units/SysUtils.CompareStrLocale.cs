// Stand-in for Borland.Vcl.Units.SysUtils (part): CompareStr with a locale option (the invariant locale compares ordinally).
namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static int CompareStr(string S1, string S2, Borland.Vcl.TLocaleOptions LocaleOptions)
        {
            return LocaleOptions == Borland.Vcl.TLocaleOptions.loInvariantLocale
                ? string.CompareOrdinal(S1 ?? "", S2 ?? "")
                : string.Compare(S1 ?? "", S2 ?? "", System.StringComparison.CurrentCulture);
        }
    }
}
