/*
 * Registers two storage read entries, under the names "WP_Document2" and
 * "WordProcessorModelManager", and reads a word processor model manager from stored data. Each
 * entry class has a nested TClassRef whose singleton Instance is handed to TStorageEntryFactory.
 * That Instance's override builds the matching entry from an index node, metadata and an optional
 * cloud assignment id. When the manager entry reads its children, it resolves a
 * TWordProcessorModelManager, passes it to the read manager for every child, and notes whether any
 * child was a TWordProcessorModelReadEntry_PreNet. Only in that case does it copy its
 * sum-field-address flag into the document generator settings and refresh model metadata.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using WordProcessorModelManagerUnit;
using PelviZo;
using StorageTypes;
using DocumentGeneratorModelManagerUnit;
using TorvaVio;
using StorageEntryFactoryUnit;
using StorageXmlIndexUnit;

namespace PreNetWordProcessorModelReadEntryUnit
{
    /// <summary>
    /// Callback signature that takes an attribute id string and returns a bool.
    /// </summary>
    [TUnitName("PreNetWordProcessorModelReadEntryUnit")]
    public delegate bool TIsAttributeInDocGenEvent(string aAttributeId);

    [TUnitName("PreNetWordProcessorModelReadEntryUnit")]
    public partial class TWordProcessorModelReadEntry_PreNet : TStorageReadEntry
    {
        [ComVisible(false), CLSCompliant(false)]
        public class TClassRef : __n7c7a6a82ae39d148cbf8c363
        {
            public TClassRef()
            {
                // Binds this reference to the entry type it creates, while the parent reference
                // comes from the nested class of TStorageReadEntry.
                FInstanceTypeHandle = typeof(TWordProcessorModelReadEntry_PreNet).TypeHandle;
                FClassParent = TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
            }
            /// <summary>
            /// Creates a new entry from the same three arguments the entry constructor takes; the
            /// result is typed as object, so callers must cast it.
            /// </summary>
            public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
            {
                object Result = default(object);
                Result = new TWordProcessorModelReadEntry_PreNet(aIndexNode, MetaData, aCloudAssignmentId);
                return Result;
            }
            static public readonly TClassRef Instance;
            static TClassRef()
            {
                Instance = new TClassRef();
                // Instance is assigned first, then the outer entry class's static constructor is
                // forced to run, so its static setup is done before the reference is used.
                RuntimeHelpers.RunClassConstructor(typeof(TWordProcessorModelReadEntry_PreNet).TypeHandle);
            }
        }
    }

    [TUnitName("PreNetWordProcessorModelReadEntryUnit")]
    public partial class TWordProcessorModelManagerReadEntry_PreNet : TStorageReadEntry
    {
        [ComVisible(false), CLSCompliant(false)]
        public class TClassRef : __n7c7a6a82ae39d148cbf8c363
        {
            public TClassRef()
            {
                FInstanceTypeHandle = typeof(TWordProcessorModelManagerReadEntry_PreNet).TypeHandle;
                FClassParent = TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
            }
            public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
            {
                object Result = default(object);
                Result = new TWordProcessorModelManagerReadEntry_PreNet(aIndexNode, MetaData, aCloudAssignmentId);
                return Result;
            }
            static public readonly TClassRef Instance;
            static TClassRef()
            {
                Instance = new TWordProcessorModelManagerReadEntry_PreNet.TClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TWordProcessorModelManagerReadEntry_PreNet).TypeHandle);
            }
        }
    
        /// <summary>
        /// Static flag shared by Register and Unregister, so repeated calls to either one act only
        /// once until the other is called.
        /// </summary>
        internal static bool FRegistred;
        /// <summary>
        /// Copied into the document generator settings after reading, but only when a PreNet model
        /// child was found.
        /// </summary>
        internal bool FUseSumFieldAddress;

        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            bool Result = default(bool);
            int i = 0;
            WordProcessorModelManagerUnit.TWordProcessorModelManager WordProcessorModelManager = default(WordProcessorModelManagerUnit.TWordProcessorModelManager);
            TorvaVio.TMEPModelManager DocumentGeneratorModelManager = default(TorvaVio.TMEPModelManager);
            DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DocGenModelManager = default(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager);
            bool HasPreNetModel = false;
            // A storage unit gets a word processor manager inserted into it; any other non-null
            // value is cast directly and throws InvalidCastException if it is not a
            // TWordProcessorModelManager.
            if (aInfo is PelviZo.TMEPStorageUnit)
            {
                WordProcessorModelManager = (WordProcessorModelManagerUnit.TWordProcessorModelManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(WordProcessorModelManagerUnit.TWordProcessorModelManager.__n5252408ca7ec82d6809f692d.__nb235c1e93c71e7796b98d39c);
            }
            else
                WordProcessorModelManager = (WordProcessorModelManagerUnit.TWordProcessorModelManager)aInfo;
            HasPreNetModel = false;
            {
                // With zero children, stop is -1 and the loop body never runs; with 3 children, i
                // takes 0, 1 and 2 and breaks when i equals stop.
                int stop = ChildCount - 1;
                if (stop >= i)
                    for (;;)
                    {
                        // Once set to true, the flag stays true: later children of other types
                        // cannot clear it.
                        if ((!HasPreNetModel) && (!(ChildEntries[i] is TWordProcessorModelReadEntry_PreNet)))
                            HasPreNetModel = false;
                        else
                            HasPreNetModel = true;
                        // Every child is read into the same manager, whatever its type.
                        aReadManager.ReadEntry(ChildEntries[i], WordProcessorModelManager);
                        if (i == stop) break;
                        ++i;
                    }
            }
            if (HasPreNetModel)
            {
                // The lookup may return null, and then the settings update is skipped entirely.
                DocumentGeneratorModelManager = WordProcessorModelManager.StorageUnit.FindModelManager(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager.__n253e86de2bdadff4a7c00fe0.__nb235c1e93c71e7796b98d39c);
                if (DocumentGeneratorModelManager != null)
                {
                    DocGenModelManager = (DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)DocumentGeneratorModelManager;
                    DocGenModelManager.Settings.UseSumFieldAddress = FUseSumFieldAddress;
                    // Metadata is refreshed after the flag is set, so the refresh sees the new
                    // setting.
                    DocGenModelManager.UpdateModelsMetadata();
                }
            }
            // Reading always reports success; failures in child reads are not reflected here.
            Result = true;
            return Result;
        }

        public static void Register()
        {
            if (!FRegistred)
            {
                FRegistred = true;
                // The PreNet document entry is registered before the manager entry under fixed
                // element names.
                TStorageEntryFactory.RegisterEntry("WP_Document2", TWordProcessorModelReadEntry_PreNet.TClassRef.Instance, false);
                TStorageEntryFactory.RegisterEntry("WordProcessorModelManager", TWordProcessorModelManagerReadEntry_PreNet.TClassRef.Instance, false);
            }
        }

        public static void Unregister()
        {
            if (FRegistred)
            {
                FRegistred = false;
                // Entries are removed in the reverse order of registration.
                TStorageEntryFactory.UnregisterEntry("WordProcessorModelManager");
                TStorageEntryFactory.UnregisterEntry("WP_Document2");
            }
        }

        /// <summary>
        /// All state is held by the base read entry; this constructor only forwards its arguments.
        /// </summary>
        public TWordProcessorModelManagerReadEntry_PreNet(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId) : base(aIndexNode, MetaData, aCloudAssignmentId)
        {
        }
    }
}
