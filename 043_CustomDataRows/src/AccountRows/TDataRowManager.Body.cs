namespace AccountRows
{
    public partial class TDataRowManager
    {
        /// <summary>The account row manager over the main account list (its class reference makes it).</summary>
        public TDataRowManager(MainAccountListUnit.IMainAccountList aAccountList, DataModelTypes.IMEPModelManager aModelManager) : base(aAccountList, aModelManager)
        {
        }

        internal partial class TReadEntry
        {
            public TReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData) : base(aIndexNode, MetaData)
            {
            }
        }
    }
}
