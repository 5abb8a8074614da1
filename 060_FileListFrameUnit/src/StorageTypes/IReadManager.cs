using Borland.Vcl;

namespace StorageTypes
{
    /// <summary>
    /// Reads one storage file: its status, its metadata and the entries its index lists.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public interface IReadManager
    {
        TArchiveStatus GetArchiveStatus();

        /// <summary>The file's metadata; null when the file could not be read.</summary>
        TStorageMetaData GetMetaData();

        /// <summary>
        /// Adds to aEntries one entry of aEntryClass (a TStorageReadEntry) for each index entry of
        /// the type aEntryType; aFileType is the index read.
        /// </summary>
        void CreateEntriesWithClass(string aEntryType, System.Type aEntryClass, TObjectList aEntries, out StorageXmlIndexUnit.IXMLFileType aFileType);

        /// <summary>Reads the entry's data and its children into aInfo; false when the entry failed.</summary>
        bool ReadEntry(TStorageReadEntry aEntry, object aInfo);

        /// <summary>
        /// The data the entry holds (the archive member its index node names), read into a memory stream at position 0;
        /// null when the entry names none or the archive lacks it.
        /// </summary>
        Borland.Vcl.TStream ReadEntryData(TStorageReadEntry aEntry);

        void Close();
    }
}
