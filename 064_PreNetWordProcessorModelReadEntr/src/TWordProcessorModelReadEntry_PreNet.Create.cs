using StorageTypes;
using StorageXmlIndexUnit;

namespace PreNetWordProcessorModelReadEntryUnit
{
    public partial class TWordProcessorModelReadEntry_PreNet
    {
        /// <summary>
        /// The entry of a document of the older word processor (its class reference makes it with these arguments); it
        /// reads nothing of its own (no ReadChildren stands in either copy of the unit).
        /// </summary>
        public TWordProcessorModelReadEntry_PreNet(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId) : base(aIndexNode, MetaData, aCloudAssignmentId)
        {
        }
    }
}
