using System.Collections.Generic;
using Borland.Delphi;
using StorageXmlIndexUnit;

namespace AccountsManagerUnit
{
    /// <summary>
    /// The storage file's accounts-manager entry as the read manager makes it. While it reads into a storage unit (aInfo),
    /// that storage unit is reading: the accounts manager then makes no new database file of its own.
    /// </summary>
    [TUnitName("AccountsManagerUnit")]
    public class TAMStorageReadEntry : StorageTypes.TStorageReadEntry
    {
        static readonly List<object> FReading = new List<object>();

        public TAMStorageReadEntry(IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }

        public override bool ReadChildren(StorageTypes.IReadManager aReadManager, object aInfo)
        {
            lock (FReading)
                FReading.Add(aInfo);
            try
            {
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
