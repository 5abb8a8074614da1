using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectUnit
{
    /// <summary>Which accounting objects a list holds: of a type (-1: of every type), by type and id.</summary>
    [TUnitName("AMAccountingObjectUnit")]
    public class TAccountingObjectQuery : IAccountingObjectQuery
    {
        public TAccountingObjectQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public int AccountingObjectTypeUniqueId { get; set; } = -1;
    }
}
