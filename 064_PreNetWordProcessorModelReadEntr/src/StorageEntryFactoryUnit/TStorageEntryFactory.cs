using System;
using System.Collections.Generic;
using Borland.Delphi;
using StorageTypes;
using StorageXmlIndexUnit;

namespace StorageEntryFactoryUnit
{
    /// <summary>
    /// The read entry kinds of the storage files, one per entry type of the index ("WP_Document2", ...): a unit
    /// registers its kinds, and the entries of a file are made by the kind of their type.
    /// </summary>
    [TUnitName("StorageEntryFactoryUnit")]
    public static class TStorageEntryFactory
    {
        internal static readonly Dictionary<string, TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363> FEntries =
            new Dictionary<string, TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363>(StringComparer.Ordinal);

        /// <summary>
        /// Registers (or replaces) the kind of an entry type. The flag is false at every call; what it switches is not
        /// shown by the callers (unused).
        /// </summary>
        public static void RegisterEntry(string aEntryType, TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363 aEntryClass, bool aFlag)
        {
            FEntries[aEntryType] = aEntryClass;
        }

        public static void UnregisterEntry(string aEntryType)
        {
            FEntries.Remove(aEntryType);
        }

        /// <summary>
        /// The entry of the index node's type, made by its registered kind; null when no kind is registered for it.
        /// </summary>
        public static TStorageReadEntry CreateEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
        {
            TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363 entryClass;
            if (!FEntries.TryGetValue(aIndexNode.EntryType, out entryClass))
                return null;
            return (TStorageReadEntry)entryClass.__n44d8890f883820620ec58307(aIndexNode, MetaData, aCloudAssignmentId);
        }
    }
}
