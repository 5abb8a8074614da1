namespace SSNNumberUnit
{
    /// <summary>
    /// What a number is checked as: a Swedish organisation or personal number (10 digits, or 12 with the century), a
    /// personal number (its date part a date: month 01-12) or a personal number of 10 digits without the century.
    /// </summary>
    [Borland.Delphi.TUnitName("SSNNumberUnit")]
    public enum TValidationType
    {
        vtOrganisationOrPersonNumber,
        vtPersonNumber,
        ValidatePersonns10
    }
}
