namespace PrintAssignmentEntryUnit
{
    /// <summary>
    /// The widths (millimetres) of the budget table's columns (no file holds them; the values are chosen to fit an A4
    /// page): the operation's code, the least room for its description, a column per person, and the total time,
    /// dates and money columns of the slice that carries the sums.
    /// </summary>
    [Borland.Delphi.TUnitName("PrintAssignmentEntryUnit")]
    public static class da
    {
        public const int cCodeWidth = 12;
        public const int cDescriptionWidth = 40;
        public const int cAssignmentWidt = 14;
        public const int cTotalTimeWidt = 14;
        public const int cStartDateWidt = 18;
        public const int cEndDateWidt = 18;
        public const int cMoneyThisYearWidt = 20;
        public const int cMoneyPrevYearWidt = 20;
    }
}

namespace PrintAssignmentEntryUnit.Units
{
    [Borland.Delphi.TUnitName("PrintAssignmentEntryUnit")]
    public static class PrintAssignmentEntryUnit
    {
    }
}
