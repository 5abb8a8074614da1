/*
 * Reads the accounting objects when the list is made, either of every type or of the one type the
 * query names. The rows become TAccountingObject items that Count and the indexer serve.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectUnit
{
    /// <summary>The accounting objects a query selects, read when the list is made.</summary>
    [TUnitName("AMAccountingObjectUnit")]
    public class TAccountingObjectList : IAccountingObjectList
    {
        internal readonly List<IAccountingObject> FItems = new List<IAccountingObject>();

        public TAccountingObjectList(IAccountsManager AAccountsManager, IAccountingObjectQuery AQuery, TAccountsDatabase DB)
        {
            // -1 selects every object, ordered by type and then id. Any other value selects only
            // that type's objects, ordered by id, and a type with no objects gives an empty list.
            DbDataReader Reader = AQuery.AccountingObjectTypeUniqueId == -1
                ? DB.InitDataReader("SELECT * FROM AccountingObjects ORDER BY AccountingObjectTypeUniqueId, ObjectId")
                : DB.InitDataReader("SELECT * FROM AccountingObjects WHERE AccountingObjectTypeUniqueId = ? ORDER BY ObjectId", AQuery.AccountingObjectTypeUniqueId);
            try
            {
                while (Reader.Read())
                    FItems.Add(new TAccountingObject(DB, Reader));
            }
            finally
            {
                // Runs even if building an object throws, so the reader is always closed.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IAccountingObject this[int Index] { get { return FItems[Index]; } }
    }
}
