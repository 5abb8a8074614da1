using Borland.Delphi;

namespace StoredProcedureCacheUnit
{
    /// <summary>The type of a stored procedure's parameter, as its values are handed to the engine.</summary>
    [TUnitName("StoredProcedureCacheUnit")]
    public enum TPSParamType : byte
    {
        psptInteger = 0,
        psptCurrency = 1,
        psptString = 2,
        psptDateTime = 3,
        psptByte = 4,
        psptBoolean = 5,
    }
}
