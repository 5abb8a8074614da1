using System.Collections.Generic;
using Borland.Vcl;
using SieModelJournalEntryUnit;
using SieModelPart2Unit;

namespace SieModelUnit
{
    /// <summary>
    /// The checks of a year's vouchers the automatic queries print: the vouchers that do not balance, and per journal the
    /// voucher numbers missing in its series or found more than once (a journal whose numbers are not all whole numbers
    /// is not checked for them). The lists hold "journal id", the separator and the voucher id or interval.
    /// </summary>
    public partial class TSieModel
    {
        List<TJournal> Journals(int AFinancialYearUniqueId2)
        {
            List<TJournal> Result = new List<TJournal>();
            TFinancialYear Year = FFinancialYearCollection.FindFinancialYearByUniqueId(AFinancialYearUniqueId2, false);
            if (Year != null && Year.JournalCollection != null)
                for (int I = 0; I < Year.JournalCollection.Count; I++)
                    Result.Add(Year.JournalCollection.get_Items(I));
            return Result;
        }

        /// <summary>The vouchers of the year whose debit and credit differ.</summary>
        public TStringList GetJournalIdsAndJournalEntryIdsList(int AFinancialYearUniqueId2, char ASeparator)
        {
            TStringList Result = new TStringList();
            foreach (TJournal Journal in Journals(AFinancialYearUniqueId2))
                for (int I = 0; I < Journal.JournalEntryCollection.Count; I++)
                {
                    TJournalEntry Entry = Journal.JournalEntryCollection[I];
                    if ((decimal)Entry.GetSumDebit() != (decimal)Entry.GetSumCredit())
                        Result.Add(Journal.JournalId + ASeparator + Entry.JournalEntryId);
                }
            return Result;
        }

        /// <summary>How many of the year's vouchers do not balance, as a sentence. The flag is passed false; what it changes is shown nowhere.</summary>
        public string GetUnbalancedJournalEntryString(int AFinancialYearUniqueId2, bool AFlag)
        {
            TStringList List = GetJournalIdsAndJournalEntryIdsList(AFinancialYearUniqueId2, '\u0001');
            int Count = List.Count;
            List.Free();
            return Count == 0 ? "Alla verifikationer balanserar." : Count.ToString() + " verifikationer balanserar inte.";
        }

        /// <summary>The voucher numbers of each journal, sorted; null when one is not a whole number.</summary>
        static List<int> SortedIds(TJournal Journal)
        {
            List<int> Result = new List<int>();
            for (int I = 0; I < Journal.JournalEntryCollection.Count; I++)
            {
                int Id;
                if (!int.TryParse(Journal.JournalEntryCollection[I].JournalEntryOriginalId, out Id) || Id < 0)
                    return null;
                Result.Add(Id);
            }
            Result.Sort();
            return Result;
        }

        /// <summary>The gaps in each journal's series: "5" for one number, "5-8" for more.</summary>
        public TStringList GetMissingJournalEntryIdIntervals(int AFinancialYearUniqueId2, char ASeparator)
        {
            TStringList Result = new TStringList();
            foreach (TJournal Journal in Journals(AFinancialYearUniqueId2))
            {
                List<int> Ids = SortedIds(Journal);
                if (Ids != null)
                    for (int I = 1; I < Ids.Count; I++)
                        if (Ids[I] - Ids[I - 1] > 1)
                            Result.Add(Journal.JournalId + ASeparator + (Ids[I] - Ids[I - 1] == 2 ? (Ids[I - 1] + 1).ToString() : (Ids[I - 1] + 1).ToString() + "-" + (Ids[I] - 1).ToString()));
            }
            return Result;
        }

        public string GetMissingJournalEntryIdString(int AFinancialYearUniqueId2)
        {
            TStringList List = GetMissingJournalEntryIdIntervals(AFinancialYearUniqueId2, '\u0001');
            int Count = List.Count;
            List.Free();
            return Count == 0 ? "Inga verifikationsnummer saknas" : Count.ToString() + " luckor i verifikationsnumren";
        }

        /// <summary>The numbers found more than once in each journal: "12" when twice, "12(3)" when three times.</summary>
        public TStringList GetDoubleJournalEntryIdIntervals(int AFinancialYearUniqueId2, char ASeparator)
        {
            TStringList Result = new TStringList();
            foreach (TJournal Journal in Journals(AFinancialYearUniqueId2))
            {
                List<int> Ids = SortedIds(Journal);
                if (Ids == null)
                    continue;
                for (int I = 0; I < Ids.Count; )
                {
                    int J = I;
                    while (J < Ids.Count && Ids[J] == Ids[I])
                        J++;
                    if (J - I > 1)
                        Result.Add(Journal.JournalId + ASeparator + Ids[I].ToString() + (J - I > 2 ? "(" + (J - I).ToString() + ")" : ""));
                    I = J;
                }
            }
            return Result;
        }

        public string GetDoubleJournalEntryIdString(int AFinancialYearUniqueId2)
        {
            TStringList List = GetDoubleJournalEntryIdIntervals(AFinancialYearUniqueId2, '\u0001');
            int Count = List.Count;
            List.Free();
            return Count == 0 ? "Inga verifikationsnummer förekommer mer än en gång" : Count.ToString() + " verifikationsnummer förekommer mer än en gång";
        }
    }
}
