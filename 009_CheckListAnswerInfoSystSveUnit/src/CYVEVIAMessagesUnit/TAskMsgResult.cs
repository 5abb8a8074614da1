namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// The user's answer to TMEPMessages.AskMsg.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TAskMsgResult
    {
        amrYes,
        amrNo,
        mrOK,
        mrCancel
    }
}
