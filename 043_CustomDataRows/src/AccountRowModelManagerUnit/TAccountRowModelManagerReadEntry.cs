using StorageEntryFactoryUnit;
using StorageTypes;
using StorageXmlIndexUnit;

namespace AccountRowModelManagerUnit
{
    /// <summary>
    /// The account row managers stored in a storage file (entry type "AccountRowModelManager"): each child entry is a
    /// row manager of the kind its entry type names ("account" for the account row managers).
    /// </summary>
    [Borland.Delphi.TUnitName("AccountRowModelManagerUnit")]
    public class TAccountRowModelManagerReadEntry : TStorageReadEntry
    {
        public const string EntryType = "AccountRowModelManager";

        /// <summary>The class reference the storage entry factory makes the entries of this kind by.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class ClassRef : __n7c7a6a82ae39d148cbf8c363
        {
            public static readonly ClassRef Instance = new ClassRef();

            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TAccountRowModelManagerReadEntry).TypeHandle;
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }
        }

        static TAccountRowModelManagerReadEntry()
        {
            TStorageEntryFactory.RegisterEntry(AccountRows.TDataRowManager.MetaTDataRowManager.Instance.GetRMKind(), AccountRows.TDataRowManager.TReadEntry.MetaTReadEntry.Instance, false);
        }

        public TAccountRowModelManagerReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }

        /// <summary>
        /// Replaces the row managers of the storage unit aInfo's account row model manager by the ones the entry holds;
        /// false when one of them could not be read.
        /// </summary>
        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            TAccountRowModelManager ModelManager = (TAccountRowModelManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(typeof(TAccountRowModelManager));
            ModelManager.ClearRowManagers();
            return ReadChildEntries(aReadManager, aInfo);
        }
    }
}
