/*
 * Holds one AccountingObjectTypes row. The reader constructor maps a NULL parent to -1, and
 * AddOrModify maps -1 back to a null parameter. AddOrModify refuses an ObjectTypeId that another
 * row has, then inserts a new type (UniqueId -1) with the next table id or updates a stored one.
 * GetAccountingObjectTypeByObjectTypeId reads a single type by that id.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectTypeUnit
{
    /// <summary>
    /// An accounting object type (a row of AccountingObjectTypes), identified by its ObjectTypeId; a type without a
    /// parent has ParentObjectTypeUniqueId -1 (NULL in the table). A new type has UniqueId -1.
    /// </summary>
    [TUnitName("AMAccountingObjectTypeUnit")]
    public class TAccountingObjectType : IAccountingObjectType
    {
        /// <summary>
        /// -1 until AddOrModify inserts the type.
        /// </summary>
        internal int FUniqueId = -1;

        /// <summary>
        /// With a null reader the type keeps empty strings and no parent; otherwise the reader's
        /// current row is read, so Read must already have been called.
        /// </summary>
        public TAccountingObjectType(TAccountsDatabase ADB, DbDataReader AReader)
        {
            ObjectTypeId = "";
            ObjectTypeName = "";
            ParentObjectTypeUniqueId = -1;
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                ObjectTypeId = TAccountsDatabase.ReadString(AReader, "ObjectTypeId");
                ObjectTypeName = TAccountsDatabase.ReadString(AReader, "ObjectTypeName");
                // ReadInt is used only when the column is not DBNull, and a NULL parent becomes
                // -1.
                ParentObjectTypeUniqueId = AReader["ParentObjectTypeUniqueId"] == DBNull.Value ? -1 : TAccountsDatabase.ReadInt(AReader, "ParentObjectTypeUniqueId");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public string ObjectTypeId { get; set; }
        public string ObjectTypeName { get; set; }
        public int ParentObjectTypeUniqueId { get; set; }

        /// <summary>Stores a new type or a stored one's fields; an id another type has is refused.</summary>
        public static void AddOrModify(IAccountingObjectType AAccountingObjectType, TAccountsDatabase DB)
        {
            TAccountingObjectType Type = (TAccountingObjectType)AAccountingObjectType;
            // The check covers all types, not only those under the same parent; a type may keep
            // its own id because its own UniqueId is excluded.
            if (DB.ExecuteIntScalar("SELECT COUNT(*) FROM AccountingObjectTypes WHERE ObjectTypeId = ? AND UniqueId <> ?", Type.ObjectTypeId, Type.FUniqueId) != 0)
                throw new Exception("Accounting object type id \"" + Type.ObjectTypeId + "\" already exists.");
            // Turns the -1 that stands for no parent into a null parameter for both the insert and
            // the update.
            object Parent = Type.ParentObjectTypeUniqueId == -1 ? null : (object)Type.ParentObjectTypeUniqueId;
            if (Type.FUniqueId == -1)
            {
                int NewId = DB.NextUniqueId("AccountingObjectTypes");
                DB.ExecuteNonQueryCommand("INSERT INTO AccountingObjectTypes (UniqueId, ParentObjectTypeUniqueId, ObjectTypeId, ObjectTypeName) VALUES (?, ?, ?, ?)", NewId, Parent, Type.ObjectTypeId, Type.ObjectTypeName);
                // Storing the new id makes a later call update this row instead of inserting
                // again.
                Type.FUniqueId = NewId;
            }
            else
                DB.ExecuteNonQueryCommand("UPDATE AccountingObjectTypes SET ParentObjectTypeUniqueId = ?, ObjectTypeId = ?, ObjectTypeName = ? WHERE UniqueId = ?", Parent, Type.ObjectTypeId, Type.ObjectTypeName, Type.FUniqueId);
        }

        /// <summary>The type with the id, or null.</summary>
        public static IAccountingObjectType GetAccountingObjectTypeByObjectTypeId(IAccountsManager AAccountsManager, string AObjectTypeId, TAccountsDatabase DB)
        {
            DbDataReader Reader = DB.InitDataReader("SELECT * FROM AccountingObjectTypes WHERE ObjectTypeId = ?", AObjectTypeId);
            try
            {
                // Reads at most the first matching row; with no match the result is null.
                return Reader.Read() ? new TAccountingObjectType(DB, Reader) : null;
            }
            finally
            {
                // The finally block closes the reader after the return value is built, so it also
                // runs on the return path.
                Reader.Close();
                Reader.Dispose();
            }
        }
    }
}
