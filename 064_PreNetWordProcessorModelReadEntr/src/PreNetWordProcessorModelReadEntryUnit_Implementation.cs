namespace PreNetWordProcessorModelReadEntryUnit
{
    using System;
    using System.Runtime.InteropServices;
    using StorageTypes;
    
    
    /// <summary>
    /// Represents the Delphi class TWordProcessorModelManagerReadEntry_PreNet.
    /// </summary>
    /// <remarks>
    /// Read entry for PreNet word processor model managers.
    /// </remarks>
    [Borland.Delphi.TUnitNameAttribute("PreNetWordProcessorModelReadEntryUnit")]
    public partial class TWordProcessorModelManagerReadEntry_PreNet : StorageTypes.TStorageReadEntry
    {
        /// <summary>
        /// Represents the class metadata for TWordProcessorModelManagerReadEntry_PreNet.
        /// </summary>
        /// <remarks>
        /// The class metadata for TWordProcessorModelManagerReadEntry_PreNet is stored in a 
        /// separate nested class called MetaClass.
        /// </remarks>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
        {
            /// <summary>
            /// Default constructor for class metadata.
            /// </summary>
            /// <remarks>
            /// This constructor sets the instance type handle to 
            /// TWordProcessorModelManagerReadEntry_PreNet and the class parent to the 
            /// metadata of StorageTypes.TStorageReadEntry.
            /// </remarks>
            public MetaClass()
            {
                // The type handle ties this metaclass to the entry class it builds, so callers
                // holding only the metaclass can identify the concrete type.
                this.FInstanceTypeHandle = typeof(TWordProcessorModelManagerReadEntry_PreNet).TypeHandle;
                // Linking to the base read entry's metaclass lets lookups that walk the parent
                // chain treat this entry as a TStorageReadEntry.
                this.FClassParent = StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
            }
            
            /// <summary>
            /// The static constructor creates the single metaclass object and stores it in h before
            /// forcing the entry class's own static constructor, so code run from that constructor
            /// can already find the metaclass through h.
            /// </summary>
            static MetaClass()
            {
                h = new TWordProcessorModelManagerReadEntry_PreNet.MetaClass();
                // RunClassConstructor runs the entry class's static initialisation now rather than
                // on first use; it runs at most once per type, so repeated calls are harmless.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWordProcessorModelManagerReadEntry_PreNet).TypeHandle);
            }
            
            /// <summary>
            /// Creates a new instance of TWordProcessorModelManagerReadEntry_PreNet.
            /// </summary>
            /// <param name="aIndexNode">
            /// The index node that will be stored in the entry.
            /// </param>
            /// <param name="MetaData">
            /// The entry metadata that will be stored in the entry.
            /// </param>
            /// <param name="aCloudAssignmentId">
            /// The cloud assignment ID that will be stored in the entry.
            /// </param>
            /// <returns>
            /// A new instance of TWordProcessorModelManagerReadEntry_PreNet.
            /// </returns>
            public override Object __n44d8890f883820620ec58307(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData, Nullable<int> aCloudAssignmentId)
            {
                // The arguments are passed through unchanged; a null aCloudAssignmentId stays
                // null, so an entry without an assignment number is handled by the entry
                // constructor, not here.
                Object Result = new TWordProcessorModelManagerReadEntry_PreNet(aIndexNode, MetaData, aCloudAssignmentId);
                return Result;
            }
        }
    }
    
    /// <summary>
    /// Represents the Delphi class TWordProcessorModelReadEntry_PreNet.
    /// </summary>
    /// <remarks>
    /// Read entry for PreNet word processor models.
    /// </remarks>
    [Borland.Delphi.TUnitNameAttribute("PreNetWordProcessorModelReadEntryUnit")]
    public partial class TWordProcessorModelReadEntry_PreNet : StorageTypes.TStorageReadEntry
    {
        /// <summary>
        /// Represents the class metadata for TWordProcessorModelReadEntry_PreNet.
        /// </summary>
        /// <remarks>
        /// The class metadata for TWordProcessorModelReadEntry_PreNet is stored in a separate 
        /// nested class called MetaClass.
        /// </remarks>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaClass : StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
        {
            /// <summary>
            /// Default constructor for class metadata.
            /// </summary>
            /// <remarks>
            /// This constructor sets the instance type handle to 
            /// TWordProcessorModelReadEntry_PreNet and the class parent to the metadata of 
            /// StorageTypes.TStorageReadEntry.
            /// </remarks>
            public MetaClass()
            {
                // The type handle identifies the concrete model entry class this metaclass builds.
                this.FInstanceTypeHandle = typeof(TWordProcessorModelReadEntry_PreNet).TypeHandle;
                // The parent is the base read entry's metaclass, keeping this entry in the
                // TStorageReadEntry parent chain.
                this.FClassParent = StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
            }
            
            /// <summary>
            /// Same order as the manager entry: store the metaclass in i first, then force the
            /// entry class's static initialisation, so i is set before that code runs.
            /// </summary>
            static MetaClass()
            {
                i = new TWordProcessorModelReadEntry_PreNet.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWordProcessorModelReadEntry_PreNet).TypeHandle);
            }
            
            /// <summary>
            /// Creates a new instance of TWordProcessorModelReadEntry_PreNet.
            /// </summary>
            /// <param name="aIndexNode">
            /// The index node that will be stored in the entry.
            /// </param>
            /// <param name="MetaData">
            /// The entry metadata that will be stored in the entry.
            /// </param>
            /// <param name="aCloudAssignmentId">
            /// The cloud assignment ID that will be stored in the entry.
            /// </param>
            /// <returns>
            /// A new instance of TWordProcessorModelReadEntry_PreNet.
            /// </returns>
            public override Object __n44d8890f883820620ec58307(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData, Nullable<int> aCloudAssignmentId)
            {
                // The index node, metadata and optional assignment number go straight to the
                // constructor; a null assignment number is passed through as is.
                Object Result = new TWordProcessorModelReadEntry_PreNet(aIndexNode, MetaData, aCloudAssignmentId);
                return Result;
            }
        }
    }
}
