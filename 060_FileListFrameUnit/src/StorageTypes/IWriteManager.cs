using System;

namespace StorageTypes
{
    /// <summary>
    /// Writes the entries of one storage file with its settings; DoneWrite finishes (zips) the file.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public interface IWriteManager : IDisposable
    {
        void DoneWrite();
        TWriteSettings GetSettings();

        /// <summary>
        /// Writes aEntry into the index under aParentEntry (at the top of the index when nil), its data (WriteFirst, then
        /// WriteNext until nil) as a member of the archive, and then its children; nil when the entry is not ok to write.
        /// </summary>
        StorageXmlIndexUnit.IXMLEntryType WriteEntry(IStorageWriteEntry aEntry, StorageXmlIndexUnit.IXMLEntryType aParentEntry);
    }
}
