namespace XbrlPackageTypes
{
    /// <summary>
    /// The financial year a value is reported for: xpLocal0 the current year, xpLocal1 the year before it and so on (the
    /// rows of the period dates an instance is made with).
    /// </summary>
    public enum TXbrlPeriod : byte
    {
        xpLocal0,
        xpLocal1,
        xpLocal2,
        xpLocal3,
        xpLocal4,
        xpLocal5
    }

    /// <summary>
    /// Whether an element's value stands for a whole period (duration) or for one day, the period's last (instant).
    /// </summary>
    public enum TXbrlPeriodType : byte
    {
        ptDuration,
        ptInstant
    }

    /// <summary>
    /// How the facts of one element in one context are handled: dhValidateOnlyFlands keeps the first of facts whose values
    /// are the same and reports facts whose values differ.
    /// </summary>
    public enum TXbrlHandleDuplicates : byte
    {
        dhValidateOnlyFlands
    }

    /// <summary>
    /// The number of decimals a value is shown with (as the report compiler counts them); its XBRL decimals are this less
    /// the scale the value is shown in.
    /// </summary>
    public enum TXbrlDecimals : int
    {
    }
}
