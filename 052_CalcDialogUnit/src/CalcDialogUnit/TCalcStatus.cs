namespace CalcDialogUnit
{
    /// <summary>
    /// State of the calculator: csError after a failed calculation, until C clears it.
    /// </summary>
    [Borland.Delphi.TUnitName("CalcDialogUnit")]
    public enum TCalcStatus
    {
        csOk,
        csError
    }
}
