namespace StorageTypes
{
    /// <summary>
    /// An entry a storage file's writer writes: its description and type, its data in chunks
    /// (WriteFirst, then WriteNext until null), its index node and its children.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public interface IStorageWriteEntry
    {
        string GetDescription();
        string GetEntryType();
        bool OkToWrite();
        void WriteChildren(IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, TWriteSettings aSettings);
        Borland.Vcl.TStream WriteFirst(TWriteSettings aSettings);
        Borland.Vcl.TStream WriteNext(TWriteSettings aSettings);
        void WriteToIndex(Borland.Vcl.IXMLNode aNode, TWriteSettings aSettings);
    }
}
