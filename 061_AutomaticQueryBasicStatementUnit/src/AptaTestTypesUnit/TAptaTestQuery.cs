using System.Globalization;
using System.Xml;
using AccountIdExpressionUnit;
using AmountExpressionUnit;
using Borland.Delphi;
using JournalIdExpressionUnit;
using TaExpressionUnit;

namespace AptaTestTypesUnit
{
    /// <summary>The outcome of a test query's last run.</summary>
    [TUnitName("AptaTestTypesUnit")]
    public class TAptaTestQueryResult
    {
        public int NumberOfJournalEntriesAfterSampling { get; set; }
    }

    /// <summary>
    /// A standard test question of the accounts analysis: the vouchers on its base accounts (of the new and of the old chart
    /// of accounts type), debit or credit, from a smallest sum, in its journals, against its contra accounts in a share
    /// between two percentages, from a smallest difference, in its periods (-1: any).
    /// </summary>
    [TUnitName("AptaTestTypesUnit")]
    public class TAptaTestQuery
    {
        public string Id { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Description { get; set; } = "";
        public TAccountIdList BaseAccountsNewCOAT { get; private set; } = new TAccountIdList();
        public TAccountIdList BaseAccountsOldCOAT { get; private set; } = new TAccountIdList();
        public TAccountIdList ContraAccountsNewCOAT { get; private set; } = new TAccountIdList();
        public TAccountIdList ContraAccountsOldCOAT { get; private set; } = new TAccountIdList();
        public TBothDebitCreditChoice DebitOrCredit { get; set; }
        public TAmountValue SmallestSumBaseAccount { get; private set; } = new TAmountValue();
        public TAmountValue SmallestSumDifference { get; private set; } = new TAmountValue();
        public TAmountValue FromPercentage { get; private set; } = new TAmountValue();
        public TAmountValue ToPercentage { get; private set; } = new TAmountValue();
        public TJournalIdExpression JournalIdExpression { get; private set; } = new TJournalIdExpression();
        public int FromPeriod { get; set; } = -1;
        public int ToPeriod { get; set; } = -1;

        internal TAptaTestQueryResult FResult;

        /// <summary>The outcome of the query's last run; false when it has not run.</summary>
        public bool GetResult(out TAptaTestQueryResult Result)
        {
            Result = FResult;
            return FResult != null;
        }

        /// <summary>
        /// Reads the query from its element: attributes id, caption, description, debit-or-credit (debit, credit; else both),
        /// from-period, to-period; child elements base-accounts and contra-accounts (attributes new and old), journal-ids,
        /// smallest-sum-base-account, smallest-sum-difference, from-percentage, to-percentage (an amount each; none when
        /// missing) and result (attribute journal-entries-after-sampling).
        /// </summary>
        public void Read(XmlElement Element)
        {
            Id = Element.GetAttribute("id");
            Caption = Element.GetAttribute("caption");
            Description = Element.GetAttribute("description");
            string Choice = Element.GetAttribute("debit-or-credit");
            DebitOrCredit = Choice == "debit" ? TBothDebitCreditChoice.debitChoice : Choice == "credit" ? TBothDebitCreditChoice.creditChoice : TBothDebitCreditChoice.bothDebitCreditChoice;
            FromPeriod = ReadInt(Element.GetAttribute("from-period"));
            ToPeriod = ReadInt(Element.GetAttribute("to-period"));
            ReadAccounts(Element["base-accounts"], BaseAccountsNewCOAT, BaseAccountsOldCOAT);
            ReadAccounts(Element["contra-accounts"], ContraAccountsNewCOAT, ContraAccountsOldCOAT);
            if (Element["journal-ids"] != null)
                JournalIdExpression.JournalIds = Element["journal-ids"].InnerText;
            ReadAmount(Element["smallest-sum-base-account"], SmallestSumBaseAccount);
            ReadAmount(Element["smallest-sum-difference"], SmallestSumDifference);
            ReadAmount(Element["from-percentage"], FromPercentage);
            ReadAmount(Element["to-percentage"], ToPercentage);
            if (Element["result"] != null)
                FResult = new TAptaTestQueryResult { NumberOfJournalEntriesAfterSampling = ReadInt(Element["result"].GetAttribute("journal-entries-after-sampling")) };
        }

        static int ReadInt(string Text)
        {
            int Value;
            return int.TryParse(Text, out Value) ? Value : -1;
        }

        static void ReadAccounts(XmlElement Element, TAccountIdList NewCOAT, TAccountIdList OldCOAT)
        {
            if (Element == null)
                return;
            NewCOAT.AccountIds = Element.GetAttribute("new");
            OldCOAT.AccountIds = Element.GetAttribute("old");
        }

        static void ReadAmount(XmlElement Element, TAmountValue Value)
        {
            decimal Amount;
            if (Element != null && decimal.TryParse(Element.InnerText.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out Amount))
            {
                Value.Amount = Amount;
                Value.IsNothing = false;
            }
        }
    }
}
