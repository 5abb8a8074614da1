/*
 * Maps one row of the Journals table to an IJournal and supplies static operations that store,
 * look up and delete journals through a TAccountsDatabase. A journal built from a reader carries
 * its row's values. One built without a reader keeps UniqueId -1 and an empty id until AddOrModify
 * inserts it and writes the new UniqueId back. Both Delete overloads go through DeleteById, which
 * adjusts balances for the journal's ledger entries before removing its row.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalUnit
{
    /// <summary>A journal (a row of Journals), named by its JournalId. A new journal has UniqueId -1.</summary>
    [TUnitName("AmJournalUnit")]
    public class TJournal : IJournal
    {
        /// <summary>
        /// -1 marks a journal not yet stored; AddOrModify and Delete both test for it.
        /// </summary>
        internal int FUniqueId = -1;
        internal string FJournalId = "";

        public TJournal(TAccountsDatabase ADB, DbDataReader AReader)
        {
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                FJournalId = TAccountsDatabase.ReadString(AReader, "JournalId");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public string JournalId { get { return FJournalId; } set { FJournalId = value; } }
        public int GetUniqueId() { return FUniqueId; }
        public string GetJournalId() { return FJournalId; }

        /// <summary>Stores a new journal or a stored one's id; an id another journal has is refused.</summary>
        public static void AddOrModify(IJournal AJournal, TAccountsDatabase DB)
        {
            TJournal Journal = (TJournal)AJournal;
            // For a stored journal, the UniqueId condition leaves its own row out of the count, so
            // saving it with an unchanged id passes.
            if (DB.ExecuteIntScalar("SELECT COUNT(*) FROM Journals WHERE JournalId = ? AND UniqueId <> ?", Journal.FJournalId, Journal.FUniqueId) != 0)
                throw new Exception("Journal id \"" + Journal.FJournalId + "\" already exists.");
            if (Journal.FUniqueId == -1)
            {
                int NewId = DB.NextUniqueId("Journals");
                DB.ExecuteNonQueryCommand("INSERT INTO Journals (UniqueId, JournalId) VALUES (?, ?)", NewId, Journal.FJournalId);
                // The new id is written back into the object, so a later AddOrModify on the same
                // journal takes the UPDATE branch.
                Journal.FUniqueId = NewId;
            }
            else
                DB.ExecuteNonQueryCommand("UPDATE Journals SET JournalId = ? WHERE UniqueId = ?", Journal.FJournalId, Journal.FUniqueId);
        }

        /// <summary>The UniqueId of the journal AJournalId, stored first when there is none.</summary>
        public static int AddJournalIfNotExistsGetUniqueId(string AJournalId, TAccountsDatabase DB)
        {
            int Id = DB.ExecuteIntScalar("SELECT UniqueId FROM Journals WHERE JournalId = ?", AJournalId);
            // A result of 0 is treated as no journal with that id, and the journal is then added.
            if (Id != 0)
                return Id;
            TJournal Journal = new TJournal(DB, null);
            Journal.FJournalId = AJournalId;
            AddOrModify(Journal, DB);
            return Journal.FUniqueId;
        }

        /// <summary>Deletes the journal with its journal entries (the tables' cascades), their ledger entries taken off the balances first.</summary>
        public static void Delete(IJournal AJournal, TAccountsDatabase DB)
        {
            // A journal never stored (UniqueId -1) has no row, so nothing is deleted.
            if (AJournal.GetUniqueId() != -1)
                DeleteById(AJournal.GetUniqueId(), DB);
        }

        public static void Delete(string AJournalId, TAccountsDatabase DB)
        {
            int Id = DB.ExecuteIntScalar("SELECT UniqueId FROM Journals WHERE JournalId = ?", AJournalId);
            if (Id != 0)
                DeleteById(Id, DB);
        }

        internal static void DeleteById(int AUniqueId, TAccountsDatabase DB)
        {
            // Balances are adjusted before the journal row is deleted, while the join from
            // LedgerEntries through JournalEntries can still reach this journal's entries.
            AMLedgerEntryUnit.TLedgerEntry.TakeOffBalances(DB, "SELECT LedgerEntries.* FROM LedgerEntries INNER JOIN JournalEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE JournalEntries.JournalUniqueId = ?", AUniqueId);
            DB.ExecuteNonQueryCommand("DELETE FROM Journals WHERE UniqueId = ?", AUniqueId);
        }
    }
}
