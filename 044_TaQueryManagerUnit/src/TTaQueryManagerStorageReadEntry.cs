/*
 * Defines a storage read entry type whose only member forwards its XML index node and metadata to
 * the base class.
 */
namespace TaQueryManagerUnit {
    [Borland.Delphi.TUnitNameAttribute("TaQueryManagerUnit")]
    public class TTaQueryManagerStorageReadEntry : StorageTypes.TStorageReadEntry {
        /// <summary>
        /// All setup happens in the base constructor; this one adds no checks or state.
        /// </summary>
        public TTaQueryManagerStorageReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData)
            : base(aIndexNode, MetaData) {
        }
    }
}
