/*
 * Gathers the metaclasses for the visual row family. TCustomVisualDataRow and TVisualSumRow both
 * derive from TCustomVisualRow. The abstract TCustomVisualRowProxy has two subclasses,
 * TVisualSumRowProxy and TVisualRowProxy, and TSavedRowData stands alone. Every metaclass builds
 * its singleton in a static constructor and then forces the described class's static constructor.
 * The proxy subclasses link to MetaTCustomVisualRowProxy.Instance, while the classes without a
 * base class record only their type handle. Factories pass their arguments to the matching
 * constructor, except the abstract proxy's, which returns null.
 */
using CustomDataRows;
using StorageTypes;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using System;
using Borland.Vcl;
using MvControls1_0_R_Assembly;

namespace CustomVisualRows
{
    [Borland.Delphi.TUnitNameAttribute("CustomVisualRows")]
    public partial class TCustomVisualDataRow : TCustomVisualRow
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomVisualDataRow : TCustomVisualRow.s
        {
            /// <summary>
            /// Not marked new. MetaTCustomRuntimeVisualDataRow and MetaTVisualRow hide this field
            /// with their own singletons.
            /// </summary>
            public static MetaTCustomVisualDataRow Instance;
            
            public MetaTCustomVisualDataRow() : base()
            {
                FInstanceTypeHandle = typeof(TCustomVisualDataRow).TypeHandle;
                // Reads the parent link from the TCustomVisualRow metaclass as declared.
                FClassParent = TCustomVisualRow.s.od;
            }
            
            static MetaTCustomVisualDataRow()
            {
                Instance = new MetaTCustomVisualDataRow();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomVisualDataRow).TypeHandle);
            }
            
            /// <summary>
            /// aVisible carries a default-value attribute of true. The row manager and data row go
            /// unchanged to the constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] TCustomVisualRowManager aRowmanager, [System.Runtime.InteropServices.In] CustomDataRows.TCustomDataRow aRow, [System.Runtime.InteropServices.DefaultParameterValue( true)] bool aVisible)
            {
                System.Object Result = (System.Object)(new TCustomVisualDataRow(aRowmanager, aRow, aVisible));
                
                return Result;
            }
        }
        
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("CustomVisualRows")]
    public partial class TVisualSumRow : TCustomVisualRow
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTVisualSumRow : TCustomVisualRow.s
        {
            public static MetaTVisualSumRow Instance;
            
            public MetaTVisualSumRow() : base()
            {
                FInstanceTypeHandle = typeof(TVisualSumRow).TypeHandle;
                // Shares its parent link with MetaTCustomVisualDataRow, since both outer classes
                // derive from TCustomVisualRow.
                FClassParent = TCustomVisualRow.s.od;
            }
            
            static MetaTVisualSumRow()
            {
                Instance = new MetaTVisualSumRow();
                RuntimeHelpers.RunClassConstructor(typeof(TVisualSumRow).TypeHandle);
            }
            
            /// <summary>
            /// Builds a sum row attached to a parent visual data row. aTotalSum goes unchanged to
            /// the constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] TCustomVisualRowManager aRowmanager, [System.Runtime.InteropServices.In] TCustomVisualDataRow aParentRow, [System.Runtime.InteropServices.In] bool aTotalSum)
            {
                System.Object Result = (System.Object)(new TVisualSumRow(aRowmanager, aParentRow, aTotalSum));
                
                return Result;
            }
        }
        
    }
    
    
    /// <summary>
    /// Abstract base for the two proxy classes below. It is not partial, so this declaration
    /// contains only its metaclass.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CustomVisualRows")]
    public abstract class TCustomVisualRowProxy
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomVisualRowProxy : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static MetaTCustomVisualRowProxy Instance;
            
            public MetaTCustomVisualRowProxy() : base()
            {
                // No FClassParent is set, because TCustomVisualRowProxy declares no base class.
                FInstanceTypeHandle = typeof(TCustomVisualRowProxy).TypeHandle;
            }
            
            static MetaTCustomVisualRowProxy()
            {
                Instance = new MetaTCustomVisualRowProxy();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomVisualRowProxy).TypeHandle);
            }
            
            /// <summary>
            /// TCustomVisualRowProxy is abstract and cannot be instantiated, so this factory
            /// returns null whatever aDataRow is.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aDataRow)
            {
                object Result = null;
                
                return Result;
            }
        }
        
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("CustomVisualRows")]
    public partial class TVisualSumRowProxy : TCustomVisualRowProxy
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTVisualSumRowProxy : TCustomVisualRowProxy.MetaTCustomVisualRowProxy
        {
            /// <summary>
            /// Hides the base Instance with new, so this metaclass keeps its own singleton and the
            /// base field keeps the proxy base's.
            /// </summary>
            public static new MetaTVisualSumRowProxy Instance;
            
            public MetaTVisualSumRowProxy() : base()
            {
                FInstanceTypeHandle = typeof(TVisualSumRowProxy).TypeHandle;
                // The parent link is the abstract proxy's metaclass singleton, which mirrors the
                // class hierarchy.
                FClassParent = TCustomVisualRowProxy.MetaTCustomVisualRowProxy.Instance;
            }
            
            static MetaTVisualSumRowProxy()
            {
                Instance = new MetaTVisualSumRowProxy();
                RuntimeHelpers.RunClassConstructor(typeof(TVisualSumRowProxy).TypeHandle);
            }
            
            /// <summary>
            /// Adds an overload that takes aTotalSum rather than overriding the one-argument base
            /// factory.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aDataRow, bool aTotalSum)
            {
                System.Object Result = (System.Object)(new TVisualSumRowProxy(aDataRow, aTotalSum));
                
                return Result;
            }
        }
        
    }
    
    
    /// <summary>
    /// TSavedRowData has no base class and is not partial. The parameterless constructor used by
    /// its factory is the one the compiler supplies.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CustomVisualRows")]
    public class TSavedRowData
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSavedRowData : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static MetaTSavedRowData Instance;
            
            public MetaTSavedRowData() : base()
            {
                FInstanceTypeHandle = typeof(TSavedRowData).TypeHandle;
            }
            
            static MetaTSavedRowData()
            {
                Instance = new MetaTSavedRowData();
                // Forces TSavedRowData's static constructor after Instance is set.
                RuntimeHelpers.RunClassConstructor(typeof(TSavedRowData).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = (System.Object)(new TSavedRowData());
                
                return Result;
            }
        }
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("CustomVisualRows")]
    public partial class TVisualRowProxy : TCustomVisualRowProxy
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTVisualRowProxy : TCustomVisualRowProxy.MetaTCustomVisualRowProxy
        {
            public static new MetaTVisualRowProxy Instance;
            
            public MetaTVisualRowProxy() : base()
            {
                FInstanceTypeHandle = typeof(TVisualRowProxy).TypeHandle;
                // Links to the same abstract proxy metaclass as MetaTVisualSumRowProxy does.
                FClassParent = TCustomVisualRowProxy.MetaTCustomVisualRowProxy.Instance;
            }
            
            static MetaTVisualRowProxy()
            {
                Instance = new MetaTVisualRowProxy();
                RuntimeHelpers.RunClassConstructor(typeof(TVisualRowProxy).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aDataRow)
            {
                // Builds a TVisualRowProxy around the given data row.
                System.Object Result = (System.Object)(new TVisualRowProxy(aDataRow));
                
                return Result;
            }
        }
    }
}
