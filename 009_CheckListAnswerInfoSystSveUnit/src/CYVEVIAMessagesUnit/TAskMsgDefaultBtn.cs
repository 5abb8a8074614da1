namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// The button a question dialog has as its default.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TAskMsgDefaultBtn
    {
        db_Ok,
        db_Cancel,
        db_Yes,
        db_No
    }
}
