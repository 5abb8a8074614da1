using Borland.Delphi;

namespace AMConstantsUnit
{
    /// <summary>
    /// The engine an accounts database file is kept in: the Access (Jet) file or the SQLite file.
    /// </summary>
    [TUnitName("AMConstantsUnit")]
    public enum TAMDbType : byte
    {
        adtJet = 0,
        adtSQLite = 1,
    }
}
