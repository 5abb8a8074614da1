/*
 * Builds import summaries and balance checks for SAF-T journal imports, reusing the SIE import
 * control's helpers, error types and dialog. GetJournalInfoList parses the original journal entry
 * ids. When none fails to parse, it records the numeric minimum and maximum and finds missing and
 * duplicate ids through SieImportControl. Otherwise it records the first and last ids as given and
 * counts duplicates among the sorted strings. The two balance checks gather errors in a local list
 * and move them into the caller's total list in a finally block.
 */
using System;
using System.Collections.Generic;
using AMUtilitiesUnit;
using AccountsManagerInterfaceUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using FinancialYearsManagerUnit;
using ISieImportControlServiceUnit;
using ISaftImportControlServiceUnit;
using CyveviaSystemTypes;
using Cyvevia.Storage;
using CYVEVIADateUnit;
using MvModelUnit;
using Cyvevia.Utils.Exchange.Interfaces;
using WeltaTix.Modules.Imports.Sie;

namespace WeltaTix.Modules.Imports.Saft
{
    public class SaftImportControl : ISaftImportControlServiceUnit.ISaftImportControlService
    {        
        /// <summary>
        /// Parses each id to an int, mapping unparsable ones to -1, and sorts the result ascending.
        /// For example "7", "x", "3" gives -1, 3, 7, so the caller can detect any non-numeric id by
        /// searching for -1. A null list yields an empty list.
        /// </summary>
        private List<int> GetJournalEntriesOrginalIdsAsSortedList(List<string> orginalIds)
        {
            List<int>  orginalIdAsInt = new List<int>();
            if (orginalIds != null)
            {
                for (int k = 0; k < orginalIds.Count; k++)
                {
                    int n;
                    if (!int.TryParse(orginalIds[k], out n))
                        n = -1;
                    orginalIdAsInt.Add(n);
                }
                orginalIdAsInt.Sort();
            }
            return orginalIdAsInt;
        }

        private int StrToIntDef(string s, int def)
        {
            int n;
            if (int.TryParse(s, out n))
                return n;
            else
                return def;
        }

        /// <summary>
        /// Scans for the smallest and largest integer value, counting unparsable ids as -1. For
        /// example "12", "10", "15" gives fromId "10" and toId "15". It returns false for a null or
        /// empty list, where both outputs stay empty. It also returns false when the minimum is
        /// negative, though the outputs are filled in that case.
        /// </summary>
        private bool GetOrginalJournalEntryIdIntervall(List<string> orginalStringIds, out string fromId, out string toId)
        {
            fromId = "";
            toId = "";
            if (orginalStringIds != null && orginalStringIds.Count > 0)
            {
                int n = StrToIntDef(orginalStringIds[0], -1);
                int m = n;
                for (int k = 1; k < orginalStringIds.Count; k++)
                {
                    n = Math.Min(n, StrToIntDef(orginalStringIds[k], -1));
                    m = Math.Max(m, StrToIntDef(orginalStringIds[k], -1));
                }
                fromId = n.ToString();
                toId = m.ToString();
                return n >= 0;
            }
            else
                return false;
        }

        /// <summary>
        /// A duplicate seen exactly twice is written alone; otherwise its count is appended in
        /// parentheses. For example, "A7" seen three times gives "A7(3)". GetDuplicateIds only
        /// passes counts above 1.
        /// </summary>
        internal static void AddToResult(List<string> addToList, string item, int cnt)
        {
            if (cnt == 2)
                addToList.Add(item.ToString());
            else
                addToList.Add(item.ToString() + "(" + cnt.ToString() + ")");
        }

        /// <summary>
        /// Expects a sorted list so equal ids sit next to each other, and counts the length of each
        /// run. For example "1", "1", "2", "3", "3", "3" adds "1" and "3(3)". Runs of empty ids are
        /// never reported, because an empty prevDubble also means no run has started yet.
        /// </summary>
        private void GetDuplicateIds(List<string> addToList, List<string> orginalIds)
        {
            int dubbleCnt = 0;
            string prevDubble = "";
            for (int k = 0; k < orginalIds.Count; k++)
            {
                if (prevDubble != orginalIds[k])
                {
                    if (prevDubble != "")
                    {
                        if (dubbleCnt > 1)
                            AddToResult(addToList, prevDubble, dubbleCnt);
                    }
                    prevDubble = orginalIds[k];
                    dubbleCnt = 1;
                }
                else
                    dubbleCnt++;
            }
            // The loop reports a run only when a different id follows it, so the final run is
            // flushed here.
            if (prevDubble != "")
            {
                if (dubbleCnt > 1)
                    AddToResult(addToList, prevDubble, dubbleCnt);
            }
        }

        /// <summary>
        /// Get information about the imported journalentries and it's missing journalentry ids.
        /// </summary>
        public List<IJournalImportInfo> GetJournalInfoList(
            string serie, 
            double sumDebit, 
            double sumCredit, 
            int journalEntryCount, 
            int ledgerEntryCount, 
            List<string> orginalStringIds)
        {
            string intStart;
            string intEnd;

            List<IJournalImportInfo> resultList = new List<IJournalImportInfo>();

            IJournalImportInfo journalInfo = new JournalImportInfo(serie);

            List<int> orginalIds = GetJournalEntriesOrginalIdsAsSortedList(orginalStringIds);
            // A -1 means at least one id did not parse as an integer. In that case the numeric
            // interval and the integer gap search are skipped.
            bool intervallPossible = orginalIds.IndexOf(-1) == -1;

            if (intervallPossible)
            {
                // Parsing the original strings again gives the same integers, so the interval is
                // the numeric minimum and maximum rather than the first and last ids.
                GetOrginalJournalEntryIdIntervall(orginalStringIds, out intStart, out intEnd);
                journalInfo.IntervallStart = intStart;
                journalInfo.IntervallEnd = intEnd;
            }
            else if (orginalStringIds.Count > 0)
            {
                // The fallback keeps the first and last ids in their given order, unsorted.
                journalInfo.IntervallStart = orginalStringIds[0];
                journalInfo.IntervallEnd = orginalStringIds[orginalStringIds.Count - 1];
            }

            journalInfo.NoOfJournalEntries = journalEntryCount;
            journalInfo.NoOfLedgerEntries = ledgerEntryCount;
            journalInfo.SumDebit = sumDebit;
            journalInfo.SumCredit = sumCredit;

            // The default string sort puts equal ids next to each other for GetDuplicateIds. The
            // sort is lexical, so "10" comes before "9".
            List<string> sortedOriginalIds = new List<string>(orginalStringIds);
            sortedOriginalIds.Sort();

            if (intervallPossible)
            {
                // The first sorted value is the minimum, so this check holds only when every id is
                // non-negative.
                if (orginalIds.Count > 0 && orginalIds[0] >= 0)
                {
                    //Get missing and dubbels from int list of journalentry id's
                    SieImportControl.GetMissingIds(journalInfo.MissingJournalEntryIds, orginalIds);
                    SieImportControl.GetDuplicateIds(journalInfo.DoubbleJournalEntryIds, orginalIds);
                }
            }
            else
            {
                //Get missing and dubbels from string list of journalentry id's
                SieImportControl.GetMissingIds(journalInfo.MissingJournalEntryIds, orginalIds);
                GetDuplicateIds(journalInfo.DoubbleJournalEntryIds, sortedOriginalIds);
            }

            resultList.Add(journalInfo);
            return resultList;
        }

        /// <summary>
        /// For each of the last testNoOfYears financial years, looks up the year's id from its
        /// begin and end dates. If found, it sums the year's account list. A non-zero sum becomes a
        /// balance error labelled with the ISO 8601 dates joined as "begin - end". A year whose
        /// lookup returns a negative id keeps a sum of 0 and is not reported. appStorageUnit must
        /// be a TAuditStorageUnit.
        /// </summary>
        public void CheckBalanceError(List<TSieImportError> totalErrList, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, int testNoOfYears)
        {
            AccountsManagerInterfaceUnit.IAccountsManager accountsManager = (appStorageUnit as AuditStorageUnit.TAuditStorageUnit).AccountsManager;
            List<TSieImportError> errList = new List<TSieImportError>();
            try
            {
                AccountsManagerInterfaceUnit.IFinancialYearList finList = accountsManager.GetLastXFinancialYearList(testNoOfYears);
                for (int i = 0; i < finList.GetCount(); i++)
                {
                    decimal sum;
                    sum = 0;
                    int financialYearId = TAMUtilities.GetFinancialYearUniqueIdByDates(finList.GetFinancialYear(i).GetBeginDate(), 
                        finList.GetFinancialYear(i).GetEndDate(), accountsManager);
                    if (financialYearId >= 0)
                        sum = (decimal) TAMUtilities.CheckSumInAccountList(accountsManager, financialYearId);

                    if (sum != 0)
                    {
                        string dates = TCyveviaDate.DateTimeToISO8601Str(finList.GetFinancialYear(i).GetBeginDate()) + " - " +
                            TCyveviaDate.DateTimeToISO8601Str(finList.GetFinancialYear(i).GetEndDate());
                        errList.Add(new SieBalanceImportError(sum, dates));
                    }
                }
            }
            finally
            {
                // This runs even when a lookup throws, so errors found for earlier years still
                // reach totalErrList before the exception propagates.
                if (errList.Count > 0)
                    SieImportControl.MoveAllErrorToTotal(errList, totalErrList);
            }
        }

        /// <summary>
        /// Per journal entry, positive ledger amounts add to debit and the negation of the other
        /// amounts adds to credit. For example, amounts 100, -60 and -40 give debit 100, credit 100
        /// and difference 0. Every entry whose difference is non-zero becomes one error, labelled
        /// "I" plus its number and text.
        /// </summary>
        public bool CheckJournalEntriesBalances(
            string fileName, 
            List<TSieImportError> totalErrList, 
            BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit,
            IExchangeJournals exchangeJournals)
        {
            bool retVal = true;
            List<TSieImportError> errList = new List<TSieImportError>();
            try
            { 
                for (int i1 = 0; i1 < exchangeJournals.Count; i1++)
                {
                    decimal sumDebit;
                    sumDebit = 0;
                    decimal sumCredit;
                    sumCredit = 0;
                    IExchangeJournalEntry journalEntry = exchangeJournals[i1];
                    for (int i2 = 0; i2 < journalEntry.Count; i2++)
                    {
                        IExchangeLedgerEntry ledgerEntry = journalEntry[i2];
                        if (ledgerEntry.Amount > 0)
                            sumDebit = sumDebit + (decimal)ledgerEntry.Amount;
                        else
                            sumCredit = sumCredit - (decimal)ledgerEntry.Amount;
                    }
                    decimal differens;
                    differens = sumDebit - sumCredit;
                    if (differens != 0)
                        errList.Add(new JournalEntryNotBalancedError("I" + journalEntry.JournalEntryNo + " " + journalEntry.Text, sumDebit, sumCredit, differens));
                }
                if (errList != null && errList.Count > 0)
                {
                    // One dialog is shown for all unbalanced entries together. A false result
                    // makes the method return false, and the errors are still moved to the total
                    // list by the finally block.
                    if (!ShowSaftImportControlDialog(errList, appStorageUnit, fileName, false, TSieImportControlTabIndex.None))
                        retVal = false;
                }
            }
            finally
            {
                if (errList.Count > 0)
                    SieImportControl.MoveAllErrorToTotal(errList, totalErrList);
            }
            return retVal;
        }

        public bool ShowSaftImportControlDialog(List<TSieImportError> errorList, TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab)
        {
            return SieImportControlDlg.ShowDlg(errorList, appStorageUnit, fileName, false, startTab);
        }

        public void ShowImportInfoDlg(TBaseAppStorageUnit appStorageUnit, 
            List<TSieImportError> errors, string fileName, List<IJournalImportInfo> verificationItems)
        {
            ImportInfoDlg.ShowDlg(appStorageUnit as AuditStorageUnit.TAuditStorageUnit, errors, fileName, verificationItems);
        }
    }
}
