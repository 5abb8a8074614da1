using StorageXmlIndexUnit;

namespace StorageTypes
{
    /// <summary>
    /// One entry of a storage file as its index lists it, made by the read manager for the entry
    /// types a reader asks for; it carries its index node and the metadata of the file it is in.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public partial class TStorageReadEntry
    {
        internal IXMLEntryType FIndexNode;
        internal TStorageMetaData FMetaData;
        internal int? FCloudAssignmentId;

        public TStorageReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
        {
            this.FIndexNode = aIndexNode;
            this.FMetaData = MetaData;
        }

        public TStorageReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId) : this(aIndexNode, MetaData)
        {
            this.FCloudAssignmentId = aCloudAssignmentId;
        }

        /// <summary>Reads what the entry holds into aInfo; an entry with nothing of its own to read succeeds.</summary>
        public virtual bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            return true;
        }

        public IXMLEntryType IndexNode { get { return this.FIndexNode; } }

        public TStorageMetaData MetaData { get { return this.FMetaData; } }

        public int? CloudAssignmentId { get { return this.FCloudAssignmentId; } }
    }
}
