/*
 * Provides metaclasses for TDataRowManager and for its nested TReadEntry class. TDataRowManager is
 * a subclass of TCustomRuntimeDataRowManager that also implements IMainAccountListObserver. Each
 * metaclass creates its singleton in a static constructor, records the described type handle and
 * parent link, then forces the described class's static constructor. TDataRowManager's factory
 * takes an account list and a model manager. TReadEntry's factory builds an entry from an XML
 * index node and storage metadata.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace AccountRows
{
    [Borland.Delphi.TUnitNameAttribute("AccountRows")]
    public partial class TDataRowManager : CustomRuntimeRows.TCustomRuntimeDataRowManager, MainAccountListUnit.IMainAccountListObserver
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTDataRowManager : CustomRuntimeRows.TCustomRuntimeDataRowManager.fo
        {
            /// <summary>
            /// Single instance, set by the static constructor below.
            /// </summary>
            public static MetaTDataRowManager Instance;
            
            public MetaTDataRowManager() : base()
            {
                FInstanceTypeHandle = typeof(TDataRowManager).TypeHandle;
                FClassParent = CustomRuntimeRows.TCustomRuntimeDataRowManager.fo.tx;
            }
            
            static MetaTDataRowManager()
            {
                Instance = new MetaTDataRowManager();
                // Forces TDataRowManager's static constructor only after Instance is set, so that
                // constructor can already read it.
                RuntimeHelpers.RunClassConstructor(typeof(TDataRowManager).TypeHandle);
            }
            
            /// <summary>
            /// Declared virtual rather than override. It adds a new two-argument factory signature
            /// next to any inherited ones and passes both arguments unchanged to the constructor.
            /// </summary>
            public virtual System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] MainAccountListUnit.IMainAccountList aAccountList, [System.Runtime.InteropServices.In] DataModelTypes.IMEPModelManager aModelManager)
            {
                System.Object Result = new TDataRowManager(aAccountList, aModelManager);
                
                return Result;
            }
            
            /// <summary>
            /// Overrides the base kind, so a row manager of this class is identified by the string
            /// "account".
            /// </summary>
            public override string GetRMKind()
            {
                string Result = "account";
                
                return Result;
            }
        }
        
        internal partial class TReadEntry : CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry
        {
            [System.Runtime.InteropServices.ComVisible(false)]
            [System.CLSCompliant(false)]
            public class MetaTReadEntry : CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry.iu
            {
                public static MetaTReadEntry Instance;
                
                public MetaTReadEntry() : base()
                {
                    // Names the nested type through its outer class, TDataRowManager.TReadEntry.
                    FInstanceTypeHandle = typeof(TDataRowManager.TReadEntry).TypeHandle;
                    FClassParent = CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry.iu.xa;
                }
                
                static MetaTReadEntry()
                {
                    Instance = new MetaTReadEntry();
                    // Forces the nested TReadEntry class's static constructor, after Instance is
                    // already set.
                    RuntimeHelpers.RunClassConstructor(typeof(TDataRowManager.TReadEntry).TypeHandle);
                }
                
                /// <summary>
                /// Overrides the base read-entry factory. It passes the index node and the metadata
                /// straight to the TReadEntry constructor.
                /// </summary>
                public override System.Object __n44d8890f883820620ec58307(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData)
                {
                    System.Object Result = new TDataRowManager.TReadEntry(aIndexNode, MetaData);
                    
                    return Result;
                }
            }
        }
    }
}
