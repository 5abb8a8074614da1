using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CustomRuntimeRows
{
    /// <summary>
    /// A data row manager made at run time over the main account list and the model manager (043's account and cash
    /// flow row managers derive from it and observe the account list).
    /// </summary>
    [Borland.Delphi.TUnitName("CustomRuntimeRows")]
    public abstract partial class TCustomRuntimeDataRowManager : CustomDataRows.TCustomDataRowManager
    {
        [CLSCompliant(false), ComVisible(false)]
        public class fo : CustomDataRows.TCustomDataRowManager.u
        {
            public static fo tx;

            public fo()
            {
                this.FInstanceTypeHandle = typeof(CustomRuntimeRows.TCustomRuntimeDataRowManager).TypeHandle;
                this.FClassParent = CustomDataRows.TCustomDataRowManager.u.of;
            }

            static fo()
            {
                CustomRuntimeRows.TCustomRuntimeDataRowManager.fo.tx = new CustomRuntimeRows.TCustomRuntimeDataRowManager.fo();
                RuntimeHelpers.RunClassConstructor(typeof(CustomRuntimeRows.TCustomRuntimeDataRowManager).TypeHandle);
            }
        }

        internal MainAccountListUnit.IMainAccountList FAccountList;
        internal DataModelTypes.IMEPModelManager FModelManager;

        /// <summary>
        /// Keeps the account list and the model manager the manager was made over.
        /// </summary>
        protected TCustomRuntimeDataRowManager(MainAccountListUnit.IMainAccountList aAccountList, DataModelTypes.IMEPModelManager aModelManager)
        {
            this.FAccountList = aAccountList;
            this.FModelManager = aModelManager;
        }

        public MainAccountListUnit.IMainAccountList AccountList { get { return this.FAccountList; } }

        public DataModelTypes.IMEPModelManager ModelManager { get { return this.FModelManager; } }

        /// <summary>
        /// A stored row manager's entry in a storage file's index; each runtime manager reads its own kind of entry.
        /// </summary>
        internal partial class TCustomReadEntry : StorageTypes.TStorageReadEntry
        {
            [CLSCompliant(false), ComVisible(false)]
            public class iu : StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
            {
                public static iu xa;

                public iu()
                {
                    this.FInstanceTypeHandle = typeof(CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry).TypeHandle;
                    this.FClassParent = StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
                }

                static iu()
                {
                    CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry.iu.xa = new CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry.iu();
                    RuntimeHelpers.RunClassConstructor(typeof(CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry).TypeHandle);
                }

                public virtual object __n44d8890f883820620ec58307(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData)
                {
                    return new CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry(aIndexNode, MetaData);
                }

                /// <summary>The storage entry factory makes row manager entries with the index node and the metadata.</summary>
                public override object __n44d8890f883820620ec58307(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData, int? aCloudAssignmentId)
                {
                    return __n44d8890f883820620ec58307(aIndexNode, MetaData);
                }
            }

            public TCustomReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData) : base(aIndexNode, MetaData)
            {
            }
        }
    }
}
