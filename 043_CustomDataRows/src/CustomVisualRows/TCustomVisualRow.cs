using System;
using System.Runtime.InteropServices;
using AccountRowManagerTypes;
using Borland.Delphi;

namespace CustomVisualRows
{
    /// <summary>
    /// A row as a visual row manager shows it (one of the manager's rows), with its values: per period and per month of this and the previous year, each
    /// exact and as shown (rounded).
    /// </summary>
    [TUnitName("CustomVisualRows")]
    public partial class TCustomVisualRow : RowUnit.TRow
    {
        internal string FCaption = "";
        internal readonly TARMValues FVisualValues = new TARMValues();
        internal readonly TARMValues FPeriodValues = new TARMValues();
        internal readonly TARMValues FPeriodVisualValues = new TARMValues();
        internal readonly TARMValues FMonthValues = new TARMValues();
        internal readonly TARMValues FMonthVisualValues = new TARMValues();
        internal readonly TARMValues FMonthValuesPreviousYear = new TARMValues();
        internal readonly TARMValues FMonthPreviousYearVisualValues = new TARMValues();

        public TCustomVisualRow(TCustomVisualRowManager aRowmanager) : base(aRowmanager)
        {
        }

        public TCustomVisualRowManager RowManager { get { return (TCustomVisualRowManager)FRowManager; } }

        /// <summary>
        /// The row's attributes; a row that has none (a sum row) gives null.
        /// </summary>
        public virtual RowAttributeUnit.TRowAttributeList RowAttributes { get { return null; } }

        public string Caption { get { return FCaption; } set { FCaption = value; } }

        /// <summary>
        /// The values the row shows by year column: 0 the closing, 1 the opening value.
        /// </summary>
        public TARMValues VisualValues { get { return FVisualValues; } }
        public TARMValues PeriodValues { get { return FPeriodValues; } }
        public TARMValues PeriodVisualValues { get { return FPeriodVisualValues; } }
        public TARMValues MonthValues { get { return FMonthValues; } }
        public TARMValues MonthVisualValues { get { return FMonthVisualValues; } }
        public TARMValues MonthValuesPreviousYear { get { return FMonthValuesPreviousYear; } }
        public TARMValues MonthPreviousYearVisualValues { get { return FMonthPreviousYearVisualValues; } }

        /// <summary>
        /// The class reference of TCustomVisualRow (`od` its instance), the parent of the visual rows' class references.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class s : __na21253d601aa31a4612b438b
        {
            public static s od;

            static s()
            {
                od = new s();
            }

            public s() { FInstanceTypeHandle = typeof(TCustomVisualRow).TypeHandle; }
        }
    }
}
