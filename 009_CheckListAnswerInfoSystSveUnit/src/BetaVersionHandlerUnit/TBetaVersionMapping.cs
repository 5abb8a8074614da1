//BetaVersionHandlerUnit

namespace BetaVersionHandlerUnit
{
/// <summary>
/// Pairs an Internal string with a Visual string. The static constructor makes the unit class
/// constructor run before this type is first used.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("BetaVersionHandlerUnit")]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
public struct TBetaVersionMapping
{
    public string Internal;
    public string Visual;

    static TBetaVersionMapping() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BetaVersionHandlerUnit.Units.BetaVersionHandlerUnit).TypeHandle);
}

}
