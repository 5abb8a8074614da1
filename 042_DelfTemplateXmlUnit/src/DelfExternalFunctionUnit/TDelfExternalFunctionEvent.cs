using Borland.Delphi;

namespace DelfExternalFunctionUnit
{
    /// <summary>A function given as a method: called with the name it was called by.</summary>
    [TUnitName("DelfExternalFunctionUnit")]
    public delegate void TDelfExternalFunctionEvent(string Name, TDelfExternalParamAndResult ParamAndResult);
}
