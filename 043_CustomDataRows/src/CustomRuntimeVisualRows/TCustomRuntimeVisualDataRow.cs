/*
 * Supplies the metaclass for TCustomRuntimeVisualDataRow, a subclass of TCustomVisualDataRow. The
 * static constructor creates the singleton, links it to the MetaTCustomVisualDataRow singleton as
 * its parent, and then forces the described class's static constructor. The factory builds a row
 * from a visual row manager, a data row and a visibility flag.
 */
using CustomShowDataRowManagerObj;
using CustomVisualRows;
using CustomRuntimeRows;
using CustomTags;
using CustomDataRows;
using VisualDataRowManager;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using MvControls1_0_R_Assembly;
using ApplicationCash;
using ShowXY;
using CustomVisualMeasurementRows;
using Borland.Vcl;

namespace CustomRuntimeVisualRows
{
    [Borland.Delphi.TUnitNameAttribute("CustomRuntimeVisualRows")]
    public partial class TCustomRuntimeVisualDataRow : CustomVisualRows.TCustomVisualDataRow
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomRuntimeVisualDataRow : CustomVisualRows.TCustomVisualDataRow.MetaTCustomVisualDataRow
        {
            /// <summary>
            /// Hides the base Instance with new, giving this metaclass its own singleton.
            /// MetaTVisualRow in AccountVisualRows hides this field in turn.
            /// </summary>
            public static new MetaTCustomRuntimeVisualDataRow Instance;
            
            public MetaTCustomRuntimeVisualDataRow() : base()
            {
                FInstanceTypeHandle = typeof(TCustomRuntimeVisualDataRow).TypeHandle;
                // Reading the base singleton runs MetaTCustomVisualDataRow's static constructor
                // first if it has not run yet.
                FClassParent = CustomVisualRows.TCustomVisualDataRow.MetaTCustomVisualDataRow.Instance;
            }
            
            static MetaTCustomRuntimeVisualDataRow()
            {
                Instance = new MetaTCustomRuntimeVisualDataRow();
                // Runs only after Instance is assigned, so the described class's static
                // constructor can read it.
                RuntimeHelpers.RunClassConstructor(typeof(TCustomRuntimeVisualDataRow).TypeHandle);
            }
            
            /// <summary>
            /// aVisible carries a default-value attribute of true. All three arguments go unchanged
            /// to the constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] CustomVisualRows.TCustomVisualRowManager aRowmanager, [System.Runtime.InteropServices.In] CustomDataRows.TCustomDataRow aRow, [System.Runtime.InteropServices.DefaultParameterValue( (System.Boolean)(true))] bool aVisible)
            {
                System.Object Result = (System.Object)(new TCustomRuntimeVisualDataRow(aRowmanager, aRow, aVisible));
                
                return Result;
            }
        }
    }
    
    
}
