/*
 * Builds a report page that checks loaded accounting data for consistency problems and prints the
 * findings. Body prints the model's source file name and then four sections: journal and
 * journal-entry ids together with unbalanced-entry text, missing entry-id intervals, duplicate
 * entry-id intervals, and accounts whose ledger sums do not match their closing balances. Its only
 * helper call is GetAccountsWhereSumIsNotCorrect. The other checks read the row managers and the
 * journal data through shared fields. FillDataFromDB fills FAccountList and FJournalList, and the
 * depreciation and remitation scans walk both lists, so it has to run before those scans.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Cyvevia.System;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.StrUtils;
using static Borland.Vcl.Units.SysUtils;

namespace AutomaticQueryBasicStatementUnit
{
    internal partial class TAutomaticBasicPrnPage : TaBaseReportUnit.TTaBaseReport
    {
        internal TaStatementUnit.ITaNotifyApp FAppData;
        /// <summary>
        /// Backing field of the SieModel property. Body and GetAccountsWhereSumIsNotCorrect
        /// dereference it with no null check, so it must be assigned before the page prints.
        /// </summary>
        internal SieModelUnit.TSieModel FSieModel;
        /// <summary>
        /// Filled by FillDataFromDB. The depreciation messages look up account names here by id.
        /// </summary>
        internal JournalEntryTestUnit.TTaAccountList FAccountList;
        /// <summary>
        /// Filled by FillDataFromDB, with each journal holding only entries inside the current
        /// financial year's dates. The depreciation and remitation scans walk journal, then entry,
        /// then ledger line.
        /// </summary>
        internal JournalEntryTestUnit.TTaJournalList FJournalList;
        /// <summary>
        /// Supplies the end date that bounds the last-month window in
        /// CountRemitationsAndReturnJournalEntryIds. It is dereferenced there with no null check.
        /// </summary>
        internal AccountsManagerInterfaceUnit.IFinancialYear FCurrentFinancialYear;
        /// <summary>
        /// Maps marked row types to accounts and values. IsAnnualResultDone and IsFundsConsumed
        /// fall back to their default results when this or the income-statement manager is null.
        /// </summary>
        internal CustomVisualRows.TCustomVisualRowManager FBalanceSheetRowManager;
        internal CustomVisualRows.TCustomVisualRowManager FIncomeStatementRowManager;

        /// <summary>
        /// Returns true only when both row managers exist, both have accounts marked as annual
        /// result, the income-statement value negated equals the balance-sheet value, and that
        /// value is nonzero. For example, income statement -5000 and balance sheet 5000 gives true.
        /// Income statement 0 and balance sheet 0 gives false because of the nonzero test. Any
        /// missing piece leaves the default false.
        /// </summary>
        internal bool IsAnnualResultDone()
        {
            bool Result = false;
            double negatedBalance = 0;

            if (FIncomeStatementRowManager != null && FBalanceSheetRowManager != null)
            {
                // The two account lists only gate the comparison and their contents are never
                // read. Each list is freed in its own finally block, so an exception from the
                // inner steps still releases the outer list.
                TStringList irAnnualResultAccountList = TRowManagerUtils.GetAccountsForMarkedRow
                    (FIncomeStatementRowManager,
                    TransactionAnalysisTypes.TMarkedRowType.mrAnnualResult, true);
                try
                {
                    if (irAnnualResultAccountList.Count > 0)
                    {
                        TStringList brAnnualResultAccountList = TRowManagerUtils.GetAccountsForMarkedRow
                            (FBalanceSheetRowManager,
                            TransactionAnalysisTypes.TMarkedRowType.mrAnnualResult, true);
                        try
                        {
                            if (brAnnualResultAccountList.Count > 0)
                            {
                                double irBalance = TRowManagerUtils.GetUBForMarkedRow(FIncomeStatementRowManager,
                                    TransactionAnalysisTypes.TMarkedRowType.mrAnnualResult);
                                // Negating a finite double cannot overflow, so the
                                // OverflowException fires only when irBalance is already infinite.
                                // The comparison is exact floating-point equality, so values that
                                // differ by rounding count as not done.
                                if ((!double.IsInfinity(negatedBalance = -irBalance) ? negatedBalance : throw new System.OverflowException()) == TRowManagerUtils.GetUBForMarkedRow(FBalanceSheetRowManager,
                                    TransactionAnalysisTypes.TMarkedRowType.mrAnnualResult) && irBalance != 0.0)
                                {
                                    Result = true;
                                };
                            }
                        }
                        finally
                        {
                            brAnnualResultAccountList.Free();
                        };
                    };
                }
                finally
                {
                    irAnnualResultAccountList.Free();
                }
                ;
            };
            return Result;
        }

        /// <summary>
        /// Returns true when the absolute own-funds value is strictly less than half the absolute
        /// own-shares value. For example, own funds -20000 and own shares 50000 gives 20000 &lt;
        /// 25000, which is true. Own funds of exactly 25000 gives false. Without a balance-sheet
        /// row manager the result stays at its default of true.
        /// </summary>
        internal bool IsFundsConsumed()
        {
            bool Result = true;
            double ownFundsAbs = 0, ownSharesAbs = 0, halfOwnShares = 0;

            if (FBalanceSheetRowManager != null)
            {
                // Math.Abs drops the sign of both values, so credit or debit presentation does not
                // change the outcome. Every intermediate result is checked for infinity and throws
                // OverflowException instead of comparing an infinite value.
                Result = (!double.IsInfinity(ownFundsAbs = System.Math.Abs(TRowManagerUtils.GetUBForMarkedRow(FBalanceSheetRowManager,
                    TransactionAnalysisTypes.TMarkedRowType.mrOwnFunds))) ? ownFundsAbs : throw new System.OverflowException()) < (!double.IsInfinity(halfOwnShares = (!double.IsInfinity(ownSharesAbs = System.Math.Abs(TRowManagerUtils.GetUBForMarkedRow(FBalanceSheetRowManager,
                    TransactionAnalysisTypes.TMarkedRowType.mrOwnShares))) ? ownSharesAbs : throw new System.OverflowException()) * 0.5) ? halfOwnShares : throw new System.OverflowException());
            };
            return Result;
        }

        /// <summary>
        /// Walks every journal entry, looking for a ledger line on the trimmed Account. Once found,
        /// it checks whether any line of that same entry posts to an account listed in
        /// ContraAccounts. It returns true at the first such entry, with JournalNo set to its id.
        /// JournalNo is cleared on entry, so a false result always leaves it empty.
        /// </summary>
        internal bool IsThereAJournalEntryWithThisDepreciation([System.Runtime.InteropServices.In] string Account,
            TStringList ContraAccounts,
            ref string JournalNo)
        {
            int n;
            JournalEntryTestUnit.TTaJournalEntry LJournalEntry;
            int n2;
            JournalEntryTestUnit.TTaLedgerEntry LLedgerEntry;
            bool Result = false;
            string LAccount = SysUtils.Trim(Account);
            JournalNo = "";
            for (int count = FJournalList.Count, i = 0; i < count; i++)
            {
                JournalEntryTestUnit.TTaJournal LJournal = FJournalList[i];

                for (int count2 = LJournal.JournalEntryList.Count, j = 0; j < count2; j++)
                {
                    LJournalEntry = LJournal.JournalEntryList[j];

                    for (int count3 = LJournalEntry.LedgerEntryList.Count, k = 0; k < count3; k++)
                    {
                        LLedgerEntry = LJournalEntry.LedgerEntryList[k];

                        // Ordinal comparison is exact and case-sensitive. Only the Account
                        // argument is trimmed, not the ledger's account ids.
                        if (string.CompareOrdinal(LLedgerEntry.Account.AccountId, LAccount) == 0)
                        {
                            // This loop rescans every line of the entry, including line k itself.
                            // So if Account is also in ContraAccounts, the entry matches on its
                            // own line.
                            for (n = LJournalEntry.LedgerEntryList.Count, n2 = 0; n2 < n; n2++)
                            {
                                JournalEntryTestUnit.TTaLedgerEntry mainLedgerEntry = LJournalEntry.LedgerEntryList[n2];

                                if (ContraAccounts.IndexOf(mainLedgerEntry.Account.AccountId) != -1)
                                {
                                    Result = true;
                                    // For journal "A" and entry "12" this yields "A 12". With an
                                    // empty journal id, IfThen contributes "" and the result is
                                    // just "12". Trim removes any edge spaces from either id.
                                    JournalNo = SysUtils.Trim((StrUtils.IfThen
                                    (!string.IsNullOrEmpty(LJournal.JournalId),
                                    LJournal.JournalId + " ", "")) + LJournalEntry.JournalEntryId);
                                    return Result;
                                }
                            }
                            // The contra check has already covered the whole entry, so further
                            // lines on the same account would give the same answer. The scan moves
                            // on to the next entry.
                            break;
                        };
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Handles three asset groups: buildings and ground, machines and technical, and inventory
        /// and tools. Each pairs an asset marked row with its depreciation marked row and searches
        /// their balance-sheet accounts for a journal entry that also posts to an income-statement
        /// amortization/depreciation account. At most one text is produced per group, so the
        /// returned list has zero to three lines. The caller owns and must free it. It comes back
        /// empty when FBalanceSheetRowManager is null.
        /// </summary>
        internal TStringList GetDepreciationTexts()
        {
            string JournalEntryIdStr = "";
            int count;
            int n, i;
            TStringList result = new TStringList();

            if (FBalanceSheetRowManager != null)
            {
                TStringList IncomeStatementMarkingAccounts =
                    TRowManagerUtils.GetAccountsForMarkedRow(FIncomeStatementRowManager,
                    TransactionAnalysisTypes.TMarkedRowType.mrAmortizationAndDepreciation, false);
                try
                {
                    // i selects the group (1, 2 or 3), and the switches below translate it into
                    // marked row types and message resources. The default branches cannot be
                    // reached with this loop range.
                    for (i = 1; i <= 3; i++)
                    {
                        TransactionAnalysisTypes.TMarkedRowType BMarkingType;
                        switch (i)
                        {
                            case 1:
                            {
                                BMarkingType =
                                    TransactionAnalysisTypes.TMarkedRowType.mrBuildingsAndGround;
                                break;
                            }

                            case 2:
                            {
                                BMarkingType =
                                    TransactionAnalysisTypes.TMarkedRowType.mrMachinesAndTechnical;
                                break;
                            }

                            case 3:
                            {
                                BMarkingType =
                                    TransactionAnalysisTypes.TMarkedRowType.mrInventoryAndTools;
                                break;
                            }

                            default:
                            {
                                BMarkingType =
                                    TransactionAnalysisTypes.TMarkedRowType.mrBuildingsAndGround;
                                break;
                            }
                        };

                        TransactionAnalysisTypes.TMarkedRowType BMarkingType2;
                            switch (i)
                            {
                                case 1:
                                {
                                    BMarkingType2 =
                                        TransactionAnalysisTypes.TMarkedRowType.mrDepreciationBuildingsAndGround;
                                    break;
                                }

                                case 2:
                                {
                                    BMarkingType2 =
                                        TransactionAnalysisTypes.TMarkedRowType.mrDepreciationMachinesAndTechnical;
                                    break;
                                }

                                case 3:
                                {
                                        BMarkingType2 =
                                        TransactionAnalysisTypes.TMarkedRowType.mrDepreciationInventoryAndTools;
                                    break;
                                }

                                default:
                                {
                                    BMarkingType2 =
                                        TransactionAnalysisTypes.TMarkedRowType.mrDepreciationBuildingsAndGround;
                                    break;
                                }
                            };

                        // Both lists are created before the try, so the finally block can free
                        // them whatever happens inside.
                        TStringList BalanceSheetMarkingAccounts
                            = TRowManagerUtils.GetAccountsForMarkedRow(FBalanceSheetRowManager,
                            BMarkingType,
                            false);
                        TStringList BalanceSheetMarkingAccounts2
                            = TRowManagerUtils.GetAccountsForMarkedRow(FBalanceSheetRowManager,
                            BMarkingType2,
                            false);
                        try
                        {
                            string ErrorMessageStr = "";
                            for (count = BalanceSheetMarkingAccounts.Count - 1, n = 0; n <= count; n++)
                            {
                                // The first asset account with a matching entry builds the message
                                // and the loop breaks. JournalEntryIdStr carries the id found by
                                // the search into the formatted resource string.
                                if (IsThereAJournalEntryWithThisDepreciation(BalanceSheetMarkingAccounts.get_Strings(n),
                                    IncomeStatementMarkingAccounts, ref JournalEntryIdStr))
                                {
                                    ErrorMessageStr = BalanceSheetMarkingAccounts.get_Strings(n) + " "
                                        + FAccountList.FindAccountById(BalanceSheetMarkingAccounts.get_Strings(n)).AccountName + ": ";
                                    switch (i)
                                    {
                                        case 1:
                                        {
                                            ErrorMessageStr = ErrorMessageStr +
                                                SysUtils.Format
                                                (Borland.Delphi.Units.System.ResourceString
                                                (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                "TransactionAnalysisStrings:cMessageStr113"),
                                                new object[] { JournalEntryIdStr });
                                            break;
                                        }
                                        case 2:
                                        {
                                            ErrorMessageStr = ErrorMessageStr +
                                                SysUtils.Format
                                                (Borland.Delphi.Units.System.ResourceString
                                                (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                "TransactionAnalysisStrings:cMessageStr114"),
                                                new object[] { JournalEntryIdStr });
                                            break;
                                        }
                                        case 3:
                                        {
                                            ErrorMessageStr = ErrorMessageStr +
                                                SysUtils.Format
                                                (Borland.Delphi.Units.System.ResourceString
                                                (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                "TransactionAnalysisStrings:cMessageStr115"),
                                                new object[] { JournalEntryIdStr });
                                            break;
                                        }
                                        default:
                                        {
                                            ErrorMessageStr = ErrorMessageStr +
                                                SysUtils.Format
                                                (Borland.Delphi.Units.System.ResourceString
                                                (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                "TransactionAnalysisStrings:cMessageStr113"),
                                                new object[] { JournalEntryIdStr });
                                            break;
                                        }
                                    };

                                    break;
                                };
                            }

                            // Depreciation accounts are searched only when no asset account
                            // matched, so an asset-account match takes precedence and suppresses
                            // this loop.
                            if (string.IsNullOrEmpty(ErrorMessageStr))
                            {
                                for (count = BalanceSheetMarkingAccounts2.Count - 1, n = 0; n <= count; n++)
                                {
                                    if (IsThereAJournalEntryWithThisDepreciation
                                        (BalanceSheetMarkingAccounts2.get_Strings(n),
                                        IncomeStatementMarkingAccounts, ref JournalEntryIdStr))
                                    {
                                        ErrorMessageStr = BalanceSheetMarkingAccounts2.get_Strings(n) + " "
                                            + FAccountList.FindAccountById(BalanceSheetMarkingAccounts2.get_Strings(n)).AccountName + ": ";
                                        switch (i)
                                        {
                                            case 1:
                                            {
                                                ErrorMessageStr = ErrorMessageStr +
                                                    SysUtils.Format
                                                    (Borland.Delphi.Units.System.ResourceString
                                                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                    "TransactionAnalysisStrings:cMessageStr113"),
                                                    new object[] { JournalEntryIdStr });
                                                break;
                                            }
                                            case 2:
                                            {
                                                ErrorMessageStr = ErrorMessageStr +
                                                    SysUtils.Format
                                                    (Borland.Delphi.Units.System.ResourceString
                                                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                    "TransactionAnalysisStrings:cMessageStr114"),
                                                    new object[] { JournalEntryIdStr });
                                                break;
                                            }
                                            case 3:
                                            {
                                                ErrorMessageStr = ErrorMessageStr +
                                                    SysUtils.Format
                                                    (Borland.Delphi.Units.System.ResourceString
                                                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                    "TransactionAnalysisStrings:cMessageStr115"),
                                                    new object[] { JournalEntryIdStr });
                                                break;
                                            }
                                            default:
                                            {
                                                ErrorMessageStr = ErrorMessageStr +
                                                    SysUtils.Format
                                                    (Borland.Delphi.Units.System.ResourceString
                                                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                                    "TransactionAnalysisStrings:cMessageStr113"),
                                                    new object[] { JournalEntryIdStr });
                                                break;
                                            }
                                        };

                                        break;
                                    };
                                }
                            };

                            // When neither list produced a match, a group-specific resource text
                            // without any journal id is used instead.
                            if (string.IsNullOrEmpty(ErrorMessageStr))
                            {
                                switch (i)
                                {
                                    case 1:
                                    {
                                        ErrorMessageStr = Borland.Delphi.Units.System.ResourceString(typeof(
                                            TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                            "TransactionAnalysisStrings:cMessageStr116");
                                        break;
                                    }

                                    case 2:
                                    {
                                        ErrorMessageStr = Borland.Delphi.Units.System.ResourceString(typeof(
                                            TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                            "TransactionAnalysisStrings:cMessageStr117");
                                        break;
                                    }

                                    case 3:
                                    {
                                        ErrorMessageStr = Borland.Delphi.Units.System.ResourceString(typeof(
                                            TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                            "TransactionAnalysisStrings:cMessageStr118");
                                        break;
                                    }

                                    default:
                                    {
                                        ErrorMessageStr = Borland.Delphi.Units.System.ResourceString(typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                                            "TransactionAnalysisStrings:cMessageStr116");
                                        break;
                                    }
                                }
                            };
                            // A group with no marked accounts in either list adds nothing. A group
                            // with marked accounts always adds exactly one line, either a match or
                            // the no-match text.
                            if (BalanceSheetMarkingAccounts.Count > 0 || BalanceSheetMarkingAccounts2.Count > 0)
                            {
                                result.Add(ErrorMessageStr);
                            }
                        }
                        finally
                        {
                            BalanceSheetMarkingAccounts.Free();
                            BalanceSheetMarkingAccounts2.Free();
                        }
                        ;
                    }
                }
                finally
                {
                    IncomeStatementMarkingAccounts.Free();
                }
                ;
            };
            return result;
        }

        /// <summary>
        /// Counts remitations and returns their journal-entry ids. It scans entries dated in the
        /// month before the financial year's end date. For each ledger line on a cash account, it
        /// sums the entry's other lines that post to giro/check accounts and exceed 10000 in
        /// absolute amount. If that sum exactly offsets the cash line, the count is added and the
        /// ids are appended. For example, cash +30000 against giro -12000 and -18000 adds 2. Cash
        /// +25000 against giro -15000 and -10000 adds nothing, because -10000 is not above 10000.
        /// </summary>
        internal string CountRemitationsAndReturnJournalEntryIds(ref int NoOfRemitations)
        {
            int m;
            JournalEntryTestUnit.TTaJournalEntry LJournalEntry;
            int n;
            string result = "";
            // The out value is reset, so the caller's previous count is overwritten even when
            // nothing is found.
            NoOfRemitations = 0;

            TStringList LCashAccountList =
                TRowManagerUtils.GetAccountsForMarkedRow(FBalanceSheetRowManager,
                TransactionAnalysisTypes.TMarkedRowType.mrCash, false);
            TStringList LGiroAccountList =
                TRowManagerUtils.GetAccountsForMarkedRow(FBalanceSheetRowManager,
                TransactionAnalysisTypes.TMarkedRowType.mrGiroCheck, false);
            try
            {
                // Both marked-row account lists must be non-empty. Otherwise the method returns ""
                // with a count of 0.
                if (LCashAccountList.Count > 0 && LGiroAccountList.Count > 0)
                {
                    for (int count = FJournalList.Count, i = 0; i < count; i++)
                    {
                        JournalEntryTestUnit.TTaJournal LJournal = FJournalList[i];
                        for (int count2 = LJournal.JournalEntryList.Count, j = 0; j < count2; j++)
                        {
                            LJournalEntry = LJournal.JournalEntryList[j];

                            // The window is open at its start and closed at its end. An entry
                            // dated exactly one month before the end date is excluded, while one
                            // dated on the end date is included.
                            if (LJournalEntry.JournalEntryDate >
                                SysUtils.IncMonth
                                (FCurrentFinancialYear.GetEndDate(), -1)
                                && LJournalEntry.JournalEntryDate <= FCurrentFinancialYear.GetEndDate())
                            {
                                // Every cash line of an entry is checked on its own, so an entry
                                // with two qualifying cash lines is counted and listed twice.
                                for (n = 0,  m = LJournalEntry.LedgerEntryList.Count; n < m; n++)
                                {
                                    JournalEntryTestUnit.TTaLedgerEntry LFirstLedgerEntry =
                                        LJournalEntry.LedgerEntryList[n];
                                    if (LCashAccountList.IndexOf(LFirstLedgerEntry.Account.AccountId) != -1)
                                    {
                                        Borland.Delphi.Currency LSum = (Borland.Delphi.Currency)0;
                                        int LCount = 0;
                                        string JournalEntryIdStr = "";
                                        for (int count3 = LJournalEntry.LedgerEntryList.Count, i4 = 0; i4 < count3; i4++)
                                        {
                                            // Skipping line n keeps the cash line from being
                                            // matched against itself, even when the same account
                                            // is also marked as giro/check.
                                            if (i4 != n)
                                            {
                                                JournalEntryTestUnit.TTaLedgerEntry LSecondLedgerEntry =
                                                   LJournalEntry.LedgerEntryList[i4];
                                                if (LGiroAccountList.IndexOf(LSecondLedgerEntry.Account.AccountId) != -1
                                                    && System.Math.Abs((double)LSecondLedgerEntry.Amount) > 10000)
                                                {
                                                    LCount++;
                                                    LSum = LSum + LSecondLedgerEntry.Amount;
                                                    // The entry id is appended once per qualifying giro
                                                    // line. An entry with two such lines therefore
                                                    // appears as "J 5, J 5".
                                                    if (!string.IsNullOrEmpty(JournalEntryIdStr)) JournalEntryIdStr =
                                                        JournalEntryIdStr + ", ";
                                                    JournalEntryIdStr = JournalEntryIdStr +
                                                        (StrUtils.IfThen
                                                        (!string.IsNullOrEmpty(LJournal.JournalId),
                                                        LJournal.JournalId + " ", "")) + LJournalEntry.JournalEntryId;
                                                }
                                            }
                                        }

                                        // Currency equality is exact. Requiring a non-empty id
                                        // string means at least one giro line qualified, so a zero
                                        // cash line with no giro lines is not counted.
                                        if (LSum == -LFirstLedgerEntry.Amount
                                            && !string.IsNullOrEmpty(JournalEntryIdStr))
                                        {
                                            NoOfRemitations = NoOfRemitations + LCount;
                                            if (!string.IsNullOrEmpty(result))
                                            {
                                                result = result + ", ";
                                            }
                                            result = result + JournalEntryIdStr;
                                        };
                                    };
                                }
                            }
                        }
                    }
                };
            }
            finally
            {
                LCashAccountList.Free();
                LGiroAccountList.Free();
            }
            ;
            return result;
        }

        /// <summary>
        /// For each account in the model, sums the ledger amounts of every journal entry in the
        /// financial year found by unique id 0. It then compares that sum with the account's
        /// closing balance, adding the opening balance first for accounts that pass
        /// IsValidAssetOrLiabilityAccountNumber. Accounts without a closing balance entry are never
        /// reported. The returned list is new and owned by the caller. The whole ledger is
        /// rescanned for each account.
        /// </summary>
        internal TStringList GetAccountsWhereSumIsNotCorrect()
        {
            SieModelLedgerEntryUnit.TLedgerEntry LLedgerEntry;
            SieModelJournalEntryUnit.TJournalEntry LJournalEntry;
            int n;
            int count, count2, count4;
            int j, k;
            Borland.Delphi.Currency CurrentSum;
            SieModelPart2Unit.TFinancialYear LFinancialYear;
            int i4;
            SieModelPart2Unit.TJournal LJournal;
            int i;
            SieModelPart2Unit.TClosingBalanceCollection LClosingBalanceCollection;
            SieModelPart2Unit.TOpeningBalanceCollection LOpeningBalanceCollection;
            SieModelPart2Unit.TOpeningBalance LOpeningBalance;
            TStringList result = new TStringList();
            double sumAbs = 0;

            if (FSieModel.AccountCollection != null)
            {
                SieModelPart2Unit.TAccountCollection LAccountCollection = FSieModel.AccountCollection;
                for (count2 = LAccountCollection.Count - 1, j = 0; j <= count2; j++)
                {
                    string LAccountId = LAccountCollection.get_Items(j).AccountId;
                    // The sum restarts at zero for each account, so amounts never leak between
                    // accounts.
                    CurrentSum = (Borland.Delphi.Currency)0;
                    if (FSieModel.FinancialYearCollection != null)
                    {
                        // The financial-year lookup is repeated for each account. If it finds
                        // nothing, that account is skipped silently.
                        LFinancialYear =
                            SieModel.FinancialYearCollection.FindFinancialYearByUniqueId(0, false);
                        if (LFinancialYear != null)
                        {
                            if (LFinancialYear.JournalCollection != null)
                            {
                                for (count = LFinancialYear.JournalCollection.Count - 1, i4 = 0; i4 <= count; i4++)
                                {
                                    LJournal = LFinancialYear.JournalCollection.get_Items(i4);
                                    if (LJournal.JournalEntryCollection != null)
                                    {
                                        for (int count3 = LJournal.JournalEntryCollection.Count - 1, i3 = 0; i3 <= count3; i3++)
                                        {
                                            LJournalEntry = LJournal.JournalEntryCollection.get_Items(i3);
                                            if (LJournalEntry.LedgerEntryCollection != null)
                                            {
                                                for (n = LJournalEntry.LedgerEntryCollection.Count - 1, k = 0; k <= n; k++)
                                                {
                                                    LLedgerEntry = LJournalEntry.LedgerEntryCollection.get_Items(k);
                                                    if (string.CompareOrdinal(LLedgerEntry.AccountId, LAccountId) == 0)
                                                    {
                                                        CurrentSum = CurrentSum + LLedgerEntry.Amount;
                                                    };
                                                }
                                            };
                                        }
                                    };
                                }
                            };

                            if (LFinancialYear.ClosingBalanceCollection != null
                                && LFinancialYear.OpeningBalanceCollection != null)
                            {
                                LClosingBalanceCollection =
                                    LFinancialYear.ClosingBalanceCollection;
                                LOpeningBalanceCollection =
                                    LFinancialYear.OpeningBalanceCollection;
                                for (count4 = LClosingBalanceCollection.Count - 1, i = 0; i <= count4; i++)
                                {
                                    if (string.CompareOrdinal(LClosingBalanceCollection.get_Items(i).AccountId,
                                        LAccountId) == 0)
                                    {
                                        // Sums whose magnitude is below 0.001 are forced to zero
                                        // before comparison; for example, 0.0004 becomes 0. Exact
                                        // zero skips the Abs step entirely.
                                        if (CurrentSum != (Borland.Delphi.Currency)0
                                            && (!double.IsInfinity(sumAbs = System.Math.Abs((double)CurrentSum)) ? sumAbs : throw new System.OverflowException()) < 0.001)
                                        {
                                            CurrentSum = (Borland.Delphi.Currency)0;
                                        };
                                        if (SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsValidAssetOrLiabilityAccountNumber
                                            (LAccountId, true, true, FSieModel))
                                        {
                                            LOpeningBalance = LOpeningBalanceCollection.FindOpeningBalance(LAccountId);
                                        }
                                        else
                                        {
                                            LOpeningBalance = null;
                                        }
                                        ;
                                        // An account passes in two cases. With no opening balance,
                                        // the sum must equal the closing balance. With an opening
                                        // balance, opening plus sum must equal it. For example,
                                        // opening 1000, sum 250 and closing 1250 passes, while
                                        // closing 1200 is reported. Non-asset accounts always take
                                        // the first path.
                                        if (! (LOpeningBalance == null && CurrentSum == LClosingBalanceCollection.get_Items(i).Amount))
                                        {
                                            if (! (LOpeningBalance != null && LOpeningBalance.Amount + CurrentSum == LClosingBalanceCollection.get_Items(i).Amount))
                                            {
                                                result.Add(LAccountId);
                                            }
                                        };

                                        // Only the first closing balance carrying this account id
                                        // is checked.
                                        break;
                                    };
                                }
                            };
                        }
                    }
                }
            };
            return result;
        }

        /// <summary>
        /// Replaces both lists with fresh instances filled from AppData. It then loads each
        /// journal's entries between the current financial year's begin and end dates. The account
        /// list is filled first because each journal resolves its ledger accounts through
        /// FAccountList.
        /// </summary>
        internal void FillDataFromDB()
        {
            FAccountList = new JournalEntryTestUnit.TTaAccountList();
            FAccountList.FillFromDB(AppData);

            FJournalList = new JournalEntryTestUnit.TTaJournalList();
            FJournalList.FillFromDB(AppData);
            JournalEntryTestUnit.TTaJournal LJournal;
            // The count is read once, after the journal list has been filled, so every loaded
            // journal gets its entries.
            for (int count = FJournalList.Count, i = 0; i < count; i++)
            {
                LJournal = FJournalList[i];
                LJournal.FillFromDB(AppData, FAccountList, AppData.GetCurrentFinancialYear().GetBeginDate(),
                    AppData.GetCurrentFinancialYear().GetEndDate());
            }
        }

        /// <summary>
        /// Plain read/write access to FSieModel. Browsable(false) hides it from design-time
        /// property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SieModelUnit.TSieModel SieModel
        {
            get
            {
                SieModelUnit.TSieModel result = FSieModel;
                return result;
            }
            set
            {
                FSieModel = value;
            }
        }
        /// <summary>
        /// Prints the source file name, then three id sections that share one pattern. Each section
        /// has a heading in style "BM". If its list has items, it prints two column headers at
        /// positions 0 and 35 and one row per item, followed by a closing text. Otherwise it prints
        /// a single summary line. A blank printed row ends each section. The account-sum section is
        /// printed only when some account fails.
        /// </summary>
        public override void Body()
        {
            TextPrint(FSieModel.SourceFileName, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
            NewRow();
            NewRow();

            TStringList LCollection = FSieModel.GetJournalIdsAndJournalEntryIdsList(0, '\u0001');
            try
            {
                TextPrint(ResourceString
                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                    "TransactionAnalysisStrings:cMessageStr292"), 0, "BM",
                    ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
                if (LCollection.Count > 0)
                {
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr293"), 0, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr294"), 35, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow();

                    for (int count = LCollection.Count - 1, i = 0; i <= count; i++)
                    {
                        TextPrint(TaQueryMiscellaneousRoutinesUnit.Units.TaQueryMiscellaneousRoutinesUnit.ExtractWordLeft(1,
                            LCollection.get_Strings(i), "\u0001"), 0, "NM",
                            ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(TaQueryMiscellaneousRoutinesUnit.Units.TaQueryMiscellaneousRoutinesUnit.ExtractWordLeft(2,
                            LCollection.get_Strings(i), "\u0001"), 35, "NM",
                            ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow();
                    };

                    // Printed after the table rows, so the unbalanced-entry text follows the list
                    // of ids.
                    TextPrint(FSieModel.GetUnbalancedJournalEntryString(0, false), 0, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                }
                else
                {
                    string LString = ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr416");
                    TextPrint(LString, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                };

                NewRow();
                TextPrint(SysUtils.EmptyStr, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
            }
            finally
            {
                LCollection.Free();
            }
            ;

            LCollection = FSieModel.GetMissingJournalEntryIdIntervals(0, '\u0001');
            try
            {
                TextPrint(ResourceString
                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                    "TransactionAnalysisStrings:cMessageStr260"), 0, "BM",
                    ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
                if (LCollection.Count > 0)
                {
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr293"), 0, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr294"), 35, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow();

                    for (int count = LCollection.Count - 1, i = 0; i <= count; i++)
                    {
                        TextPrint(TaQueryMiscellaneousRoutinesUnit.Units.TaQueryMiscellaneousRoutinesUnit.ExtractWordLeft(1,
                            LCollection.get_Strings(i), "\u0001"),
                            0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(TaQueryMiscellaneousRoutinesUnit.Units.TaQueryMiscellaneousRoutinesUnit.ExtractWordLeft(2,
                            LCollection.get_Strings(i), "\u0001"),
                            35, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow();
                    };

                TextPrint(ResourceString
                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                    "TransactionAnalysisStrings:cMessageStr124"), 0, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                }
                else
                {
                    string LString = FSieModel.GetMissingJournalEntryIdString(0);
                    // Appends a period unless the text already ends with one. For example, "x"
                    // becomes "x.". An empty string also compares unequal to ".", so it prints as
                    // ".".
                    if (string.CompareOrdinal
                        ((string.IsNullOrEmpty(LString)) ? "" :
                        LString.Substring
                        (LString.Length - 1), ".") != 0)
                    {
                        LString = LString + ".";
                    };
                    TextPrint(LString, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                };

                NewRow();
                TextPrint(SysUtils.EmptyStr, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
            }
            finally
            {
                LCollection.Free();
            }
            ;

            LCollection = FSieModel.GetDoubleJournalEntryIdIntervals(0, '\u0001');
            try
            {
                TextPrint(ResourceString
                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                    "TransactionAnalysisStrings:cMessageStr261"), 0, "BM",
                    ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
                if (LCollection.Count > 0)
                {
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                    "TransactionAnalysisStrings:cMessageStr293"), 0, "NM",
                    ReportTypesUnit.TTabAlignment.taLeft);
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr294"), 35, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow();

                    for (int count = LCollection.Count - 1, i = 0; i <= count; i++)
                    {
                        TextPrint(TaQueryMiscellaneousRoutinesUnit.Units.TaQueryMiscellaneousRoutinesUnit.ExtractWordLeft(1,
                            LCollection.get_Strings(i), "\u0001"), 0, "NM",
                            ReportTypesUnit.TTabAlignment.taLeft);
                        TextPrint(TaQueryMiscellaneousRoutinesUnit.Units.TaQueryMiscellaneousRoutinesUnit.ExtractWordLeft(2,
                            LCollection.get_Strings(i), "\u0001"), 35, "NM",
                            ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow();
                    };

                TextPrint(ResourceString
                    (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                    "TransactionAnalysisStrings:cMessageStr124"), 0, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                }
                else
                {
                    string LString = FSieModel.GetDoubleJournalEntryIdString(0);
                    // Same period rule as the missing-id section, applied to the duplicate-id
                    // text.
                    if (string.CompareOrdinal
                        ((string.IsNullOrEmpty(LString)) ? "" :
                        LString.Substring(LString.Length - 1),
                        ".") != 0)
                    {
                        LString = LString + ".";
                    };
                    TextPrint(LString, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                };

                NewRow();
                TextPrint(SysUtils.EmptyStr, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
            }
            finally
            {
                LCollection.Free();
            }
            ;

            // Owned here and freed in finally. An empty list prints nothing at all, not even the
            // heading.
            TStringList LAccountList = GetAccountsWhereSumIsNotCorrect();
            try
            {
                if (LAccountList.Count > 0)
                {
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr263"), 0, "BM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow();
                    TextPrint(ResourceString
                        (typeof(TransactionAnalysisStrings.Units.TransactionAnalysisStrings),
                        "TransactionAnalysisStrings:cMessageStr130"), 0, "NM",
                        ReportTypesUnit.TTabAlignment.taLeft);
                    NewRow();

                    for (int count = LAccountList.Count - 1, i = 0; i <= count; i++)
                    {
                        // The ids come from the model's own account collection, and the name is
                        // looked up in that same collection.
                        TextPrint(LAccountList.get_Strings(i) + " " +
                            FSieModel.AccountCollection.FindAccountById(LAccountList.get_Strings(i)).AccountName,
                            0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                        NewRow();
                    };

                // The trailing blank row lies inside the non-empty branch, so it is printed only
                // when accounts were listed.
                TextPrint(SysUtils.EmptyStr, 0, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                NewRow();
                }
            }
            finally
            {
                LAccountList.Free();
            }
            ;
        }

        /// <summary>
        /// Passes every argument straight to the base report. None of this class's fields are set
        /// here, so the model, row managers and financial year must be assigned separately.
        /// </summary>
        public TAutomaticBasicPrnPage(object ReportGeneratorManager, TaStatementUnit.ITaNotifyApp AppData,
            [System.Runtime.InteropServices.In] TaStatementUnit.TTaStatementExecuteOptions ExecuteOptions,
            [System.Runtime.InteropServices.In] string ReportName,
            [System.Runtime.InteropServices.In] string ReportComment)
            : base(ReportGeneratorManager, AppData, ExecuteOptions, ReportName, ReportComment)
        {
        }

        /// <summary>
        /// Same as the constructor above but takes a data provider instead of an ITaNotifyApp. All
        /// arguments go unchanged to the base.
        /// </summary>
        public TAutomaticBasicPrnPage(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider,
            [System.Runtime.InteropServices.In] TaStatementUnit.TTaStatementExecuteOptions ExecuteOptions,
            [System.Runtime.InteropServices.In] string ReportName,
            [System.Runtime.InteropServices.In] string ReportComment)
            : base(ReportGeneratorManager, DataProvider, ExecuteOptions, ReportName, ReportComment)
        {
        }

        /// <summary>
        /// Short form with ReportName defaulting to "" and no execute options or comment passed to
        /// the base.
        /// </summary>
        public TAutomaticBasicPrnPage(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider,
            string ReportName = "")
            : base(ReportGeneratorManager, DataProvider, ReportName)
        {
        }
    }
}
