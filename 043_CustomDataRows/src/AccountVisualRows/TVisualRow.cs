/*
 * Supplies the metaclass for TVisualRow, the account-specific visual row built on
 * TCustomRuntimeVisualDataRow. Its static constructor creates the singleton and forces
 * TVisualRow's static constructor. Its factory builds a TVisualRow from a TVisualRowManager, an
 * AccountRows.TDataRow and a visibility flag.
 */
using ApplicationCash;
using ShowXY;
using VisualDataRowManager;
using CustomShowDataRowManagerObj;
using CustomVisualMeasurementRows;
using AccountRows;
using CustomRuntimeVisualRows;
using MvControls1_0_R_Assembly;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace AccountVisualRows
{
    [Borland.Delphi.TUnitNameAttribute("AccountVisualRows")]
    public partial class TVisualRow : CustomRuntimeVisualRows.TCustomRuntimeVisualDataRow
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTVisualRow : CustomRuntimeVisualRows.TCustomRuntimeVisualDataRow.MetaTCustomRuntimeVisualDataRow
        {
            /// <summary>
            /// The new modifier hides the base metaclass's Instance. This class keeps its own
            /// singleton, while the base field still refers to the base metaclass.
            /// </summary>
            public static new MetaTVisualRow Instance;
            
            public MetaTVisualRow() : base()
            {
                FInstanceTypeHandle = typeof(TVisualRow).TypeHandle;
                // The parent link is the base metaclass singleton. Reading it runs that
                // metaclass's static constructor first if needed, so parents are created before
                // children.
                FClassParent = CustomRuntimeVisualRows.TCustomRuntimeVisualDataRow.MetaTCustomRuntimeVisualDataRow.Instance;
            }
            
            static MetaTVisualRow()
            {
                Instance = new MetaTVisualRow();
                RuntimeHelpers.RunClassConstructor(typeof(TVisualRow).TypeHandle);
            }
            
            /// <summary>
            /// Takes narrower argument types than the base factory and is declared virtual, so it
            /// is an added overload. aVisible carries a default-value attribute of true.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] TVisualRowManager aRowmanager, [System.Runtime.InteropServices.In] AccountRows.TDataRow aRow, [System.Runtime.InteropServices.DefaultParameterValue( (System.Boolean)(true))] bool aVisible)
            {
                System.Object Result = (System.Object)(new TVisualRow(aRowmanager, aRow, aVisible));
                
                return Result;
            }
        }
    }
    
    
}
