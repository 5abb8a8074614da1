using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectTypeUnit
{
    /// <summary>Which accounting object types a list holds: all, by type id.</summary>
    [TUnitName("AMAccountingObjectTypeUnit")]
    public class TAccountingObjectTypeQuery : IAccountingObjectTypeQuery
    {
        public TAccountingObjectTypeQuery(AMConstantsUnit.TAMDbType ADbType) { }
    }
}
