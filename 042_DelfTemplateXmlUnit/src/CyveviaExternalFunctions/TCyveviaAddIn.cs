using Borland.Delphi;
using DelfTypesUnit;

namespace CyveviaExternalFunctions
{
    /// <summary>
    /// The value types an external function's parameters and results are given in (the engine's
    /// Variant type codes, as TBinParamObj.ValueType holds them).
    /// </summary>
    [TUnitName("CyveviaExternalFunctions")]
    public static class TCyveviaAddIn
    {
        public const int edtInteger = TBinParamObj.vtInteger;
        public const int edtFloat = TBinParamObj.vtDouble;
        public const int edtBoolean = TBinParamObj.vtBoolean;
        public const int edtString = TBinParamObj.vtString;
    }
}
