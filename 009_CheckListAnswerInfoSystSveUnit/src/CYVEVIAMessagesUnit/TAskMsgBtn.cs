namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// Buttons of a question asked by TMEPMessages.AskMsg.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TAskMsgBtn
    {
        ambBtnYesNo,
        mbYesNo = ambBtnYesNo
    }
}
