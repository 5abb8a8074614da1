namespace AccountRowManagerTypes
{
    /// <summary>How a row chooser lets the user choose several rows (msCheckBoxSelection: a check box each).</summary>
    [Borland.Delphi.TUnitName("AccountRowManagerTypes")]
    public enum TChooseRowMultiSelection : byte
    {
        msCheckBoxSelection
    }
}
