using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using StorageXmlIndexUnit;

namespace AccountsManagerUnit
{
    /// <summary>
    /// The storage file's accounts-manager entry as the read manager makes it. While it reads into a storage unit (aInfo),
    /// that storage unit is reading: the accounts manager then makes no new database file of its own. Its index node
    /// tells the kind of database stored ("SQLite" true for SQLite, else Jet) and, for a SQLite database, the identifier of
    /// its conversion to Jet ("SQLiteUrl", which WriteToIndex writes).
    /// </summary>
    [TUnitName("AccountsManagerUnit")]
    public class TAMStorageReadEntry : StorageTypes.TStorageReadEntry
    {
        static readonly List<object> FReading = new List<object>();

        /// <summary>The class reference the storage entry factory makes the entries of this kind by.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class ClassRef : StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
        {
            public static readonly ClassRef Instance = new ClassRef();

            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TAMStorageReadEntry).TypeHandle;
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }
        }

        public TAMStorageReadEntry(IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }

        public AMConstantsUnit.TAMDbType StoredDBType
        {
            get { return IndexText("SQLite").ToLowerInvariant() == "true" ? AMConstantsUnit.TAMDbType.adtSQLite : AMConstantsUnit.TAMDbType.adtJet; }
        }

        public string GUID_DB
        {
            get { return IndexText("SQLiteUrl"); }
        }

        string IndexText(string Name)
        {
            IXMLNode Node = IndexNode == null ? null : IndexNode.GetChildNodes().FindNode(Name);
            return Node == null ? "" : Node.GetText();
        }

        /// <summary>
        /// Reads the stored database into the accounts manager of the storage unit aInfo (when aInfo is one); false when
        /// the entry holds no data.
        /// </summary>
        public override bool ReadChildren(StorageTypes.IReadManager aReadManager, object aInfo)
        {
            lock (FReading)
                FReading.Add(aInfo);
            try
            {
                PelviZo.TMEPStorageUnit StorageUnit = aInfo as PelviZo.TMEPStorageUnit;
                if (StorageUnit != null)
                {
                    TMemoryStream Data = new TMemoryStream();
                    try
                    {
                        if (!aReadManager.ReadEntryData(this, Data))
                            return false;
                        Data.Position = 0;
                        ((TAccountsManager)StorageUnit.InsertModelManager(typeof(TAccountsManager))).ReadFromStream(Data);
                    }
                    finally
                    {
                        Data.Free();
                    }
                }
                return base.ReadChildren(aReadManager, aInfo);
            }
            finally
            {
                lock (FReading)
                    FReading.Remove(aInfo);
            }
        }

        /// <summary>Whether an entry of this kind is reading into the storage unit now.</summary>
        public static bool IsReading(object AStorageUnit)
        {
            lock (FReading)
                return AStorageUnit != null && FReading.Contains(AStorageUnit);
        }
    }
}
