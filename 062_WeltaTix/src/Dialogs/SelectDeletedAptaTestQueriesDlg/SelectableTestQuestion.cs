/*
 * Read-only display row for one test query, with a checked flag. The constructor turns every query
 * field into display text once, choosing new or old chart-of-accounts account sets by the flag
 * passed in. Unset amounts, percentages, periods and results become empty strings. The original
 * query object is kept so the caller can return the checked ones.
 */
using AptaTestTypesUnit;
using AuditStorageUnit;
using CyveviaFormattingUnit;
using TaStatementUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg
{
    public class SelectableTestQuestion : ViewModelBase
    {
        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // Raises PropertyChanged even when the value does not change.
                isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        public string Caption { get; private set; }
        public string Description { get; private set; }
        public string BaseAccounts { get; private set; }
        public string DebitOrCredit { get; private set; }
        public string SmallestSumBaseAccount { get; private set; }
        public string JournalIdExpression { get; private set; }
        public string ContraAccounts { get; private set; }
        public string Percentage { get; private set; }
        public string SmallestSumDifference { get; private set; }
        public string Period { get; private set; }
        public string NumberOfApprovedJournalEntries { get; private set; }
        public TAptaTestQuery Query { get; private set; }

        public SelectableTestQuestion(TAptaTestQuery query, bool newChartOfAccountActive, ITaNotifyApp taNotifyApp, DataProviderInterfaceUnit.IDataProvider dataProvider)
        {
            Query = query;

            Caption = query.Caption;
            Description = query.Description;
            // The new flag picks the new chart-of-accounts account set; otherwise the old set is
            // shown.
            BaseAccounts = newChartOfAccountActive ? query.BaseAccountsNewCOAT.GetAsText() : query.BaseAccountsOldCOAT.GetAsText();
            DebitOrCredit = ToString(query.DebitOrCredit);
            SmallestSumBaseAccount = GetAmountValueAsStr(query.SmallestSumBaseAccount, dataProvider);
            JournalIdExpression = query.JournalIdExpression.AsShortText(false, taNotifyApp);
            ContraAccounts = newChartOfAccountActive ? query.ContraAccountsNewCOAT.GetAsText() : query.ContraAccountsOldCOAT.GetAsText();
            // A set ToPercentage gives a "from - to" range, for example 5 and 10 giving "5 - 10"
            // after formatting; only FromPercentage set gives just that value; neither gives "".
            if (!query.ToPercentage.IsNothing)
                Percentage = PercentageToStr(query.FromPercentage.Amount.ToDouble()) + " - " + PercentageToStr(query.ToPercentage.Amount.ToDouble());
            else if (!query.FromPercentage.IsNothing)
                Percentage = PercentageToStr(query.FromPercentage.Amount.ToDouble());
            else
                Percentage = "";
            SmallestSumDifference = GetAmountValueAsStr(query.SmallestSumDifference, dataProvider);
            // A period of -1 means unset: FromPeriod 3 with ToPeriod 6 gives "3 - 6", 3 with -1
            // gives "3", and -1 as FromPeriod gives "" whatever ToPeriod is.
            if (query.FromPeriod != -1 && query.ToPeriod != -1)
                Period = query.FromPeriod.ToString() + " - " + query.ToPeriod.ToString();
            else if (query.FromPeriod != -1)
                Period = query.FromPeriod.ToString();
            else
                Period = "";

            // Only queries that already have a result show a journal-entry count.
            if (query.GetResult(out TAptaTestQueryResult result))
                NumberOfApprovedJournalEntries = FormatResultValue(result.NumberOfJournalEntriesAfterSampling);
            else
                NumberOfApprovedJournalEntries = "";
        }

        /// <summary>
        /// Returns "" for an unset amount. A field-based amount shows its number followed by a new
        /// line and the field caption in square brackets. The number comes from the amount resolved
        /// through the data provider.
        /// </summary>
        private string GetAmountValueAsStr(AmountExpressionUnit.TAmountValue value, DataProviderInterfaceUnit.IDataProvider dataProvider)
        {
            if (value.IsNothing)
                return "";

            string str = "";
            if (value.IsField())
                str = "\n[" + value.AmmountAddress.Caption + "]";
            double amount = value.AmmountToUseInQuestion(dataProvider).ToDouble();

            str = TCyveviaFormatting.FormatNumber(amount, !value.IsNothing, 0, 2, true) + str;
            return str;
        }

        /// <summary>
        /// Debit shows "+", credit shows "-", and both or any other value show "".
        /// </summary>
        private string ToString(TaExpressionUnit.TBothDebitCreditChoice debitOrCredit)
        {
            switch (debitOrCredit)
            {
                case TaExpressionUnit.TBothDebitCreditChoice.bothDebitCreditChoice: return "";
                case TaExpressionUnit.TBothDebitCreditChoice.debitChoice: return "+";
                case TaExpressionUnit.TBothDebitCreditChoice.creditChoice: return "-";
                default: return "";
            }

        }

        private string PercentageToStr(double value)
        {
            return TCyveviaFormatting.FormatNumber(value, true, 0, 2, true);
        }

        /// <summary>
        /// Formats a whole count with the same formatter, but with 0 in place of the 2 used for
        /// amounts and percentages.
        /// </summary>
        private string FormatResultValue(int value)
        {
            return TCyveviaFormatting.FormatNumber(value, true, 0, 0, true);
        }
    }
}
