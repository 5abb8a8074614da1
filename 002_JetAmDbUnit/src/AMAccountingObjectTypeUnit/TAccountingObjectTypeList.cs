/*
 * Reads every accounting object type, ordered by ObjectTypeId, when the list is made. The manager
 * and query arguments do not change which rows are read. Count and the indexer serve the in-memory
 * items.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectTypeUnit
{
    /// <summary>The accounting object types a query selects, read when the list is made.</summary>
    [TUnitName("AMAccountingObjectTypeUnit")]
    public class TAccountingObjectTypeList : IAccountingObjectTypeList
    {
        internal readonly List<IAccountingObjectType> FItems = new List<IAccountingObjectType>();

        public TAccountingObjectTypeList(IAccountsManager AAccountsManager, IAccountingObjectTypeQuery AQuery, TAccountsDatabase DB)
        {
            DbDataReader Reader = DB.InitDataReader("SELECT * FROM AccountingObjectTypes ORDER BY ObjectTypeId");
            try
            {
                while (Reader.Read())
                    FItems.Add(new TAccountingObjectType(DB, Reader));
            }
            finally
            {
                // Runs even if building a type throws, so the reader is always closed.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IAccountingObjectType this[int Index] { get { return FItems[Index]; } }
    }
}
