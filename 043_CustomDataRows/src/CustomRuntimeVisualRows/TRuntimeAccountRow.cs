using Borland.Delphi;
using CustomVisualRows;
using RowAccountUnit;

namespace CustomRuntimeVisualRows
{
    /// <summary>
    /// A visual row made at run time for one account of a data row (the row account, in the row
    /// account list of the data row's interval it stands in): it carries the data row's attributes.
    /// </summary>
    [TUnitName("CustomRuntimeVisualRows")]
    public class TRuntimeAccountRow : TCustomVisualRow
    {
        readonly TRowAccount FRowAccount;
        readonly TRowAccountList FRowAccountList;

        public TRuntimeAccountRow(TCustomVisualRowManager aRowmanager, TRowAccount aRowAccount, TRowAccountList aRowAccountList) : base(aRowmanager)
        {
            FRowAccount = aRowAccount;
            FRowAccountList = aRowAccountList;
            Caption = aRowAccount.AccountId;
        }

        public TRowAccount RowAccount
        {
            get { return FRowAccount; }
        }

        public TRowAccountList RowAccountList
        {
            get { return FRowAccountList; }
        }

        /// <summary>The data row the account stands in (the owner of its interval); null when the list stands in none.</summary>
        public CustomDataRows.TCustomDataRow DataRow
        {
            get
            {
                AccountRowIntervalUnit.TRowAccountInterval Interval = FRowAccountList.Owner as AccountRowIntervalUnit.TRowAccountInterval;
                return Interval != null ? Interval.Owner as CustomDataRows.TCustomDataRow : null;
            }
        }

        public override RowAttributeUnit.TRowAttributeList RowAttributes
        {
            get { return DataRow != null ? DataRow.RowAttributes : null; }
        }
    }
}
