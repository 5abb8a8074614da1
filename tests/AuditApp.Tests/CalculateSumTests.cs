/*
 * Tests for the period and month sum calculators. Rows go in through AddValues, and CurrentLevel
 * picks the level that later rows count toward. UpdateSumRow then writes the current level's sum
 * into a TVisualSumRow, while UpdateTotalSumRow writes the sum over all levels. Each sum has an
 * exact column and a shown column. The tests check which of the row's period, month and
 * previous-year columns each calculator fills.
 */
using AccountRowManagerTypes;
using CustomRuntimeVisualRows;
using CustomVisualRows;
using Xunit;

namespace AuditApp.Tests
{
    public class CalculateSumTests
    {
        /// <summary>
        /// Puts Value in period 0 and month 3, with Shown as their shown value. Previous-year month
        /// 3 gets ten times both, so a sum of previous-year months is told apart by a factor of
        /// ten.
        /// </summary>
        static TCustomVisualDataRow Row(decimal Value, decimal Shown)
        {
            TCustomVisualDataRow Result = new TCustomVisualDataRow(null, null);
            Result.PeriodValues[0] = Value;
            Result.PeriodVisualValues[0] = Shown;
            Result.MonthValues[3] = Value;
            Result.MonthVisualValues[3] = Shown;
            Result.MonthValuesPreviousYear[3] = Value * 10;
            Result.MonthPreviousYearVisualValues[3] = Shown * 10;
            return Result;
        }

        static decimal At(TARMValues Values, int Index)
        {
            return Values[Index];
        }

        [Fact]
        public void PeriodSumAddsRowsPerLevelAndInTotalAndShowsTheRoundedSumOnlyWithARoundRow()
        {
            foreach (bool HasRoundRow in new[] { true, false })
            {
                TCalculatePeriodSum Sum = new TCalculatePeriodSum(HasRoundRow);
                Sum.AddValues(Row(1.4m, 1m));
                Sum.AddValues(Row(1.4m, 1m));
                // The first two rows count toward level 0, and this third row counts toward level
                // 1 only.
                Sum.CurrentLevel = 1;
                Sum.AddValues(Row(0.6m, 1m));

                TVisualSumRow LevelRow = new TVisualSumRow(null, null, false);
                Sum.UpdateSumRow(LevelRow);
                Assert.Equal(0.6m, At(LevelRow.PeriodValues, 0));
                // With a round row the shown sum adds the rows' shown values (1). Without it, the
                // shown sum is the exact 0.6.
                Assert.Equal(HasRoundRow ? 1m : 0.6m, At(LevelRow.PeriodVisualValues, 0));

                Sum.CurrentLevel = 0;
                Sum.UpdateSumRow(LevelRow);
                // Level 0 holds the first two rows: 1.4 + 1.4 = 2.8 exact, and 1 + 1 = 2 shown.
                Assert.Equal(2.8m, At(LevelRow.PeriodValues, 0));
                Assert.Equal(HasRoundRow ? 2m : 2.8m, At(LevelRow.PeriodVisualValues, 0));

                TVisualSumRow TotalRow = new TVisualSumRow(null, null, true);
                Sum.UpdateTotalSumRow(TotalRow);
                // The total covers every level: 1.4 + 1.4 + 0.6 = 3.4 exact, and 1 + 1 + 1 = 3
                // shown.
                Assert.Equal(3.4m, At(TotalRow.PeriodValues, 0));
                Assert.Equal(HasRoundRow ? 3m : 3.4m, At(TotalRow.PeriodVisualValues, 0));
                // The period sum leaves the month columns alone.
                Assert.Equal(0m, At(TotalRow.MonthValues, 3));
            }
        }

        [Fact]
        public void MonthSumTakesTheChosenYearsMonthsOnly()
        {
            // Both calculators get the same two rows. They differ only in their constructor flags,
            // and the asserts show which year's month columns each one fills.
            TCalculateMonthSum PreviousYear = new TCalculateMonthSum(true, true);
            TCalculateMonthSum ThisYear = new TCalculateMonthSum(false, false);
            foreach (TCustomVisualDataRow R in new[] { Row(1.4m, 1m), Row(2.2m, 2m) })
            {
                PreviousYear.AddValues(R);
                ThisYear.AddValues(R);
            }

            TVisualSumRow SumRow = new TVisualSumRow(null, null, false);
            PreviousYear.UpdateSumRow(SumRow);
            // Previous-year values are 14 + 22 = 36, and shown values are 10 + 20 = 30. The
            // current-year month stays 0.
            Assert.Equal(36m, At(SumRow.MonthValuesPreviousYear, 3));
            Assert.Equal(30m, At(SumRow.MonthPreviousYearVisualValues, 3));
            Assert.Equal(0m, At(SumRow.MonthValues, 3));

            TVisualSumRow TotalRow = new TVisualSumRow(null, null, true);
            ThisYear.UpdateTotalSumRow(TotalRow);
            Assert.Equal(3.6m, At(TotalRow.MonthValues, 3));
            // Here the shown sum equals the exact 1.4 + 2.2 = 3.6, not the shown 1 + 2. The
            // previous-year month and the period columns stay 0.
            Assert.Equal(3.6m, At(TotalRow.MonthVisualValues, 3));
            Assert.Equal(0m, At(TotalRow.MonthValuesPreviousYear, 3));
            Assert.Equal(0m, At(TotalRow.PeriodValues, 0));
        }
    }
}
