/*
 * Holds one AccountingObjects row and its static storage and lookup methods. An object's ObjectId
 * only has to be unique within its type. AddOrModify enforces that before inserting a new object
 * (UniqueId -1) with the next table id or updating a stored one.
 * GetAccountingObjectByObjectIdAndObjectTypeUniqueId finds an object by that same pair.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectUnit
{
    /// <summary>
    /// An accounting object (a row of AccountingObjects) of a type; its ObjectId is unique within the type. A new object
    /// has UniqueId -1.
    /// </summary>
    [TUnitName("AMAccountingObjectUnit")]
    public class TAccountingObject : IAccountingObject
    {
        /// <summary>
        /// -1 until AddOrModify inserts the object.
        /// </summary>
        internal int FUniqueId = -1;

        /// <summary>
        /// With a null reader the object has no type (-1) and empty id and name; otherwise the
        /// reader's current row is read.
        /// </summary>
        public TAccountingObject(TAccountsDatabase ADB, DbDataReader AReader)
        {
            AccountingObjectTypeUniqueId = -1;
            ObjectId = "";
            ObjectName = "";
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                AccountingObjectTypeUniqueId = TAccountsDatabase.ReadInt(AReader, "AccountingObjectTypeUniqueId");
                ObjectId = TAccountsDatabase.ReadString(AReader, "ObjectId");
                ObjectName = TAccountsDatabase.ReadString(AReader, "ObjectName");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public int AccountingObjectTypeUniqueId { get; set; }
        public string ObjectId { get; set; }
        public string ObjectName { get; set; }

        /// <summary>Stores a new object or a stored one's fields; an id another object of the type has is refused.</summary>
        public static void AddOrModify(IAccountingObject AAccountingObject, TAccountsDatabase DB)
        {
            TAccountingObject Obj = (TAccountingObject)AAccountingObject;
            // The pair is checked, not the id alone. Example: id "100" may exist under type 3 and
            // type 4, but a second "100" under type 3 is refused. On an update the check uses the
            // object's new type.
            if (DB.ExecuteIntScalar("SELECT COUNT(*) FROM AccountingObjects WHERE ObjectId = ? AND AccountingObjectTypeUniqueId = ? AND UniqueId <> ?", Obj.ObjectId, Obj.AccountingObjectTypeUniqueId, Obj.FUniqueId) != 0)
                throw new Exception("Accounting object id \"" + Obj.ObjectId + "\" already exists.");
            if (Obj.FUniqueId == -1)
            {
                int NewId = DB.NextUniqueId("AccountingObjects");
                DB.ExecuteNonQueryCommand("INSERT INTO AccountingObjects (UniqueId, AccountingObjectTypeUniqueId, ObjectId, ObjectName) VALUES (?, ?, ?, ?)", NewId, Obj.AccountingObjectTypeUniqueId, Obj.ObjectId, Obj.ObjectName);
                // Storing the new id makes a later call update instead of insert.
                Obj.FUniqueId = NewId;
            }
            else
                DB.ExecuteNonQueryCommand("UPDATE AccountingObjects SET AccountingObjectTypeUniqueId = ?, ObjectId = ?, ObjectName = ? WHERE UniqueId = ?", Obj.AccountingObjectTypeUniqueId, Obj.ObjectId, Obj.ObjectName, Obj.FUniqueId);
        }

        /// <summary>The object with the id within the type, or null.</summary>
        public static IAccountingObject GetAccountingObjectByObjectIdAndObjectTypeUniqueId(IAccountsManager AAccountsManager, string AObjectId, int AObjectTypeUniqueId, TAccountsDatabase DB)
        {
            DbDataReader Reader = DB.InitDataReader("SELECT * FROM AccountingObjects WHERE ObjectId = ? AND AccountingObjectTypeUniqueId = ?", AObjectId, AObjectTypeUniqueId);
            try
            {
                // Only the first matching row is read; with no match the result is null.
                return Reader.Read() ? new TAccountingObject(DB, Reader) : null;
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
        }
    }
}
