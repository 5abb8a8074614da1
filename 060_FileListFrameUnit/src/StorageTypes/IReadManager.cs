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

        /// <summary>Copies the data the entry was written with into aStream; false when the entry has none.</summary>
        bool ReadEntryData(TStorageReadEntry aEntry, Borland.Vcl.TStream aStream);

        void Close();
    }
}
