/*
 * Holds calculation results as an append-only list of date and value pairs. TCalcPeriodValues
 * builds them with Add and reads FDate and FValue directly, while callers through the interfaces
 * see only GetCount and GetItem.
 */
using System.Collections.Generic;
using Borland.Delphi;

namespace AMPeriodValueUnit
{
    /// <summary>A period value: the period's (or day's) begin date and its value.</summary>
    [TUnitName("AMPeriodValueUnit")]
    public class TPeriodValue : IPeriodValue
    {
        internal TDateTime FDate;
        internal Currency FValue;

        public TPeriodValue(TDateTime ADate, Currency AValue)
        {
            FDate = ADate;
            FValue = AValue;
        }

        public Currency GetValue()
        {
            return FValue;
        }
    }

    /// <summary>The list of period values the calculations return.</summary>
    [TUnitName("AMPeriodValueUnit")]
    public class TPeriodValues : IPeriodValues
    {
        internal readonly List<TPeriodValue> FItems = new List<TPeriodValue>();

        /// <summary>
        /// Appends without sorting or checking for duplicates, so the list order is the order of
        /// the calls.
        /// </summary>
        public void Add(TDateTime ADate, Currency AValue)
        {
            FItems.Add(new TPeriodValue(ADate, AValue));
        }

        public int GetCount()
        {
            return FItems.Count;
        }

        public IPeriodValue GetItem(int Index)
        {
            // An index outside 0..Count-1 makes List throw ArgumentOutOfRangeException.
            return FItems[Index];
        }
    }
}
