using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>
    /// The type of a value the engine and the Delphi side pass (TBinParamObj.ValueType): the
    /// Variant type codes where Delphi has one (2 smallint, 3 integer, 5 double, 6 currency,
    /// 7 date, 11 boolean, 14 decimal, 16 shortint, 17 byte, 20 int64; 256 string, 257 encoded),
    /// and numbers above those for the types it has none for.
    /// </summary>
    [TUnitName("DelfTypesUnit")]
    public enum TBinTypeTag : ushort
    {
        TypetagSmallint = 2,
        TypetagInteger = 3,
        TypetagFloat = 5,
        TypetagCurrency = 6,
        TypetagDate = 7,
        TypetagBoolean = 11,
        TypetagDecimal = 14,
        TypetagShortint = 16,
        TypetagByte = 17,
        TypetagInt64 = 20,
        TypetagString = 256,
        TypetagEncoded = 257,
        TypetagBorlandfixedpoint4 = 260,
        TypetagExtended = 261,
        TypetagSsn = 262
    }
}
