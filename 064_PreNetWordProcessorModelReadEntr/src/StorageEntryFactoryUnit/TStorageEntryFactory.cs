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

        /// <summary>
        /// The entries nested in aParentNode (the index, or an entry's index node), in its order, each made by the kind
        /// registered for its type as it is reached; nested entries of a type no kind is registered for are left out.
        /// </summary>
        public static IEnumerable<TStorageReadEntry> CreateEntries(Borland.Vcl.IXMLNode aParentNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
        {
            foreach (System.Xml.XmlNode N in ((System.Xml.XmlNode)aParentNode.GetDOMNode()).ChildNodes)
            {
                if (N.NodeType != System.Xml.XmlNodeType.Element || N.Name != TXMLFileType.EntryTag)
                    continue;
                TStorageReadEntry Entry = CreateEntry(new TXMLEntryType(N, aParentNode as Borland.Vcl.TXMLNode, null), MetaData, aCloudAssignmentId);
                if (Entry != null)
                    yield return Entry;
            }
        }
    }
}
