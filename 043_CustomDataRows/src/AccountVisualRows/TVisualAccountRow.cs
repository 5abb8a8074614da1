using Borland.Delphi;
using CustomVisualRows;
using RowAccountUnit;

namespace AccountVisualRows
{
    /// <summary>The visual row of one account of an account row manager's data row.</summary>
    [TUnitName("AccountVisualRows")]
    public class TVisualAccountRow : CustomRuntimeVisualRows.TRuntimeAccountRow
    {
        public TVisualAccountRow(TCustomVisualRowManager aRowmanager, TRowAccount aRowAccount, TRowAccountList aRowAccountList) : base(aRowmanager, aRowAccount, aRowAccountList)
        {
        }
    }
}
