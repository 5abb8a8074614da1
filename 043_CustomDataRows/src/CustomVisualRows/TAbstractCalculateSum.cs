using System.Collections.Generic;
using AccountRowManagerTypes;
using Borland.Delphi;

namespace CustomVisualRows
{
    /// <summary>
    /// Sums a visual row manager's rows: one running sum (exact and rounded) per sum level, and a grand total. The rows are
    /// added at the current level; a sum row takes the sum of the current level, the total sum row the grand total.
    /// </summary>
    [TUnitName("CustomVisualRows")]
    public abstract class TAbstractCalculateSum
    {
        internal int FCurrentLevel;
        internal readonly List<TARMValues> FLevelValues = new List<TARMValues>();
        internal readonly List<TARMValues> FRoundedLevelValues = new List<TARMValues>();
        internal readonly TARMValues FTotalValues = new TARMValues();
        internal readonly TARMValues FTotalRoundedValues = new TARMValues();

        public abstract void AddValues(TCustomVisualDataRow aRow);

        public abstract void UpdateSumRow(TVisualSumRow aSumRow);

        public abstract void UpdateTotalSumRow(TVisualSumRow aTotalSumRow);

        internal static TARMValues GetLevel(List<TARMValues> Levels, int aLevel)
        {
            while (Levels.Count <= aLevel)
                Levels.Add(new TARMValues());
            return Levels[aLevel];
        }

        /// <summary>
        /// The exact sum of a level (made empty on first use).
        /// </summary>
        public TARMValues this[int aLevel]
        {
            get { return GetLevel(FLevelValues, aLevel); }
        }

        /// <summary>
        /// The sum of the rounded (shown) values of a level.
        /// </summary>
        public TARMValues GetRoundedLevelValues(int aLevel)
        {
            return GetLevel(FRoundedLevelValues, aLevel);
        }

        /// <summary>
        /// The level rows are added to.
        /// </summary>
        public int CurrentLevel
        {
            get { return FCurrentLevel; }
            set { FCurrentLevel = value; }
        }

        public TARMValues TotalValues
        {
            get { return FTotalValues; }
        }

        public TARMValues TotalRoundedValues
        {
            get { return FTotalRoundedValues; }
        }
    }
}
