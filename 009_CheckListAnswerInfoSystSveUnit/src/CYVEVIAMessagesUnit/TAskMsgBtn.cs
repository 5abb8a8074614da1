namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// Buttons of a question asked by TMEPMessages.AskMsg.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TAskMsgBtn
    {
        ambBtnYesNo,
        abOk,
        abOkCancel,
        abYesNoCancel,
        // The audit application object's name (AuditAppUnit) for an OK/Cancel question; what "small" adds is shown nowhere.
        aSmallOKCancel = abOkCancel
    }
}
