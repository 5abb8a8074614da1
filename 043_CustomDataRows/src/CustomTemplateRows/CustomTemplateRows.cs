/*
 * Defines metaclasses for TCustomTemplateDataRow, derived from TCustomDataRow, and for
 * TCustomTemplateDataRowManager, derived from TCustomDataRowManager. Each static constructor
 * stores the singleton and then forces the described class's static constructor. The row factory
 * overrides the base one and builds a row for a given TRowManager. The manager factory takes no
 * arguments, and GetRMKind is overridden.
 */
using ReportProjectTypes;
using CustomTags;
using CustomRows;
using FunctionHandlerUnit;
using RowUnit;
using CustomDataFunctionTypes;
using Math;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using System;
using MvControls1_0_R_Assembly;
using Borland.Vcl;

namespace CustomTemplateRows
{
    [Borland.Delphi.TUnitNameAttribute("CustomTemplateRows")]
    public partial class TCustomTemplateDataRow : CustomDataRows.TCustomDataRow
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomTemplateDataRow : CustomDataRows.TCustomDataRow.v
        {
            public static MetaTCustomTemplateDataRow Instance;
            
            public MetaTCustomTemplateDataRow() : base()
            {
                FInstanceTypeHandle = typeof(TCustomTemplateDataRow).TypeHandle;
                // Reads the parent link from the base metaclass as declared.
                FClassParent = CustomDataRows.TCustomDataRow.v.og;
            }
            
            static MetaTCustomTemplateDataRow()
            {
                Instance = new MetaTCustomTemplateDataRow();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomTemplateDataRow).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the base row factory, so a call made through the base metaclass type
            /// reaches this one and yields a TCustomTemplateDataRow.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(RowUnit.TRowManager aRowManager)
            {
                System.Object Result = (System.Object)(new TCustomTemplateDataRow(aRowManager));
                
                return Result;
            }
        }
        
    }
    
    
    /// <summary>
    /// This class is not partial, so its body is only the metaclass below. The parameterless
    /// constructor used by the factory is therefore the one the compiler supplies.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CustomTemplateRows")]
    public class TCustomTemplateDataRowManager : CustomDataRows.TCustomDataRowManager
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomTemplateDataRowManager : CustomDataRows.TCustomDataRowManager.u
        {
            public static MetaTCustomTemplateDataRowManager Instance;
            
            public MetaTCustomTemplateDataRowManager() : base()
            {
                FInstanceTypeHandle = typeof(TCustomTemplateDataRowManager).TypeHandle;
                FClassParent = CustomDataRows.TCustomDataRowManager.u.of;
            }
            
            static MetaTCustomTemplateDataRowManager()
            {
                Instance = new MetaTCustomTemplateDataRowManager();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomTemplateDataRowManager).TypeHandle);
            }
            
            /// <summary>
            /// Declared virtual as a new parameterless factory rather than as an override.
            /// </summary>
            public virtual System.Object __n44d8890f883820620ec58307()
            {
                System.Object Result = (System.Object)(new TCustomTemplateDataRowManager());
                
                return Result;
            }
            
            /// <summary>
            /// Returns an empty kind string, unlike the "account" returned by the AccountRows
            /// manager metaclass.
            /// </summary>
            public override string GetRMKind()
            {
                string Result = "";
                
                return Result;
            }
        }
        
    }
    
}
