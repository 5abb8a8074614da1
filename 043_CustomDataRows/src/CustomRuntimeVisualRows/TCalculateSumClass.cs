/*
 * Adds up row values for each grouping level and into a grand total, then writes those sums into
 * sum rows. TCalculatePeriodSum works on a row's period value pair. TCalculateMonthSum works on
 * either the current or the previous-year month pair, chosen once in its constructor. Each
 * AddValues call feeds both the current level and the totals, so UpdateSumRow shows the rows added
 * at the current level and UpdateTotalSumRow shows every row added. Raw values and visual values
 * are summed separately, and the round-row flag decides which of those sums fills a sum row's
 * visual values.
 */
using CustomVisualRows;
using RowAccountUnit;
    //calculatesum



namespace CustomRuntimeVisualRows
{
    public class TCalculatePeriodSum:TAbstractCalculateSum 
    {
        /// <summary>
        /// When true, a sum row's visual values show the sum of the rows' visual values. When
        /// false, the raw sum fills both places.
        /// </summary>
        internal bool FHasRoundRow;

        public TCalculatePeriodSum(bool aHasRoundRow)
        {
            FHasRoundRow = aHasRoundRow;
        }
        
        /// <summary>
        /// Example: rows with raw values 1.4 and 1.4 and visual values 1 and 1 leave a level and
        /// total sum of 2.8 and a visual sum of 2.
        /// </summary>
        public override void AddValues(TCustomVisualDataRow aRow)
        {
            this[FCurrentLevel].AddValues(aRow.PeriodValues);
            GetRoundedLevelValues(FCurrentLevel).AddValues(aRow.PeriodVisualValues);
            TotalValues.AddValues(aRow.PeriodValues);
            TotalRoundedValues.AddValues(aRow.PeriodVisualValues);
        }
        
        public override void UpdateSumRow(TVisualSumRow aSumRow)
        {
            // With the example above, the raw values become 2.8. The visual values become 2 if
            // FHasRoundRow is set and 2.8 otherwise.
            aSumRow.PeriodValues.Assign(this[CurrentLevel], -1);
          if (FHasRoundRow)
          {
            aSumRow.PeriodVisualValues.Assign(GetRoundedLevelValues(CurrentLevel), -1);
          }
          else
          {
            aSumRow.PeriodVisualValues.Assign(this[CurrentLevel], -1);
          }
        }
        
        public override void UpdateTotalSumRow(TVisualSumRow aTotalSumRow)
        {
          // Makes the same choice as UpdateSumRow, but reads the totals of every row added instead
          // of the current level.
          aTotalSumRow.PeriodValues.Assign(TotalValues, -1);
          if (FHasRoundRow)
          {
            aTotalSumRow.PeriodVisualValues.Assign(TotalRoundedValues, -1);
          }
          else
          {
            aTotalSumRow.PeriodVisualValues.Assign(TotalValues, -1);
          }
        }
    }

    public class TCalculateMonthSum:TAbstractCalculateSum
    {
        internal bool FHasRoundRow;
        /// <summary>
        /// Selects the previous-year month pair instead of the current month pair, both for adding
        /// and for updating sum rows. The choice is fixed for the object's lifetime.
        /// </summary>
        internal bool FIsPreviousYear;

        /// <summary>
        /// Shared body for both month pairs. Raw values go to the level and the total, and visual
        /// values go to the rounded level and the rounded total.
        /// </summary>
        internal void AddValues_(AccountRowManagerTypes.TARMValues aValues, AccountRowManagerTypes.TARMValues aVisualValues)
        {
          this[FCurrentLevel].AddValues(aValues);
          GetRoundedLevelValues(FCurrentLevel).AddValues(aVisualValues);
          TotalValues.AddValues(aValues);
          TotalRoundedValues.AddValues(aVisualValues);
        }

        /// <summary>
        /// Writes the current-level sums into the given pair of a sum row, following the same
        /// round-row rule as the period class.
        /// </summary>
        internal void UpdateSumRow_(AccountRowManagerTypes.TARMValues aValues, AccountRowManagerTypes.TARMValues aVisualValues)
        {
          aValues.Assign(this[CurrentLevel], -1);
          if (FHasRoundRow)
          {
            aVisualValues.Assign(GetRoundedLevelValues(CurrentLevel), -1);
          }
          else
          {
            aVisualValues.Assign(this[CurrentLevel], -1);
          }
        }
        /// <summary>
        /// Writes the grand totals into the given pair of the total sum row, using the same
        /// round-row rule.
        /// </summary>
        internal void UpdateTotalSumRow_(AccountRowManagerTypes.TARMValues aValues, AccountRowManagerTypes.TARMValues aVisualValues)
        {
          aValues.Assign(TotalValues, -1);
          if (FHasRoundRow)
          {
            aVisualValues.Assign(TotalRoundedValues, -1);
          }
          else
          {
            aVisualValues.Assign(TotalValues, -1);
          }
        }

    
        public TCalculateMonthSum(bool aHasRoundRow, bool aIsPreviousYear)
        {
          FHasRoundRow = aHasRoundRow;
          FIsPreviousYear = aIsPreviousYear;
        }
        
        public override void AddValues(TCustomVisualDataRow aRow)
        {
          if (FIsPreviousYear)
          {
            AddValues_(aRow.MonthValuesPreviousYear, aRow.MonthPreviousYearVisualValues);
          }
          else
          {
            AddValues_(aRow.MonthValues, aRow.MonthVisualValues);
          }
        }
        
        public override void UpdateSumRow(TVisualSumRow aSumRow)
        {
          if (FIsPreviousYear)
          {
            UpdateSumRow_(aSumRow.MonthValuesPreviousYear, aSumRow.MonthPreviousYearVisualValues);
          }
          else
          {
            UpdateSumRow_(aSumRow.MonthValues, aSumRow.MonthVisualValues);
          }
        }
        
        public override void UpdateTotalSumRow(TVisualSumRow aTotalSumRow)
        {
          if (FIsPreviousYear)
          {
            UpdateTotalSumRow_(aTotalSumRow.MonthValuesPreviousYear, aTotalSumRow.MonthPreviousYearVisualValues);
          }
          else
          {
            UpdateTotalSumRow_(aTotalSumRow.MonthValues, aTotalSumRow.MonthVisualValues);
          }
        }
    
    } 
}
