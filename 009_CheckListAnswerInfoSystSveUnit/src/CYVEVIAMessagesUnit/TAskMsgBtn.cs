namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// Buttons of a question asked by TMEPMessages.AskMsg.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TAskMsgBtn
    {
        ambBtnYesNo,
        mbYesNo = ambBtnYesNo,
        ambYesNo = ambBtnYesNo,
        // The Delphi message interface's names (051).
        abYesNo = ambBtnYesNo,
        MB_YESNO = ambBtnYesNo,
        abOk,
        abOkCancel,
        abYesNoCancel,
        MB_OKCANCEL = abOkCancel,
        MB_YESNOCANCEL = abYesNoCancel,
        // The audit application object's names (AuditAppUnit).
        aYesNo = ambBtnYesNo,
        aSmallOKCancel = abOkCancel,
        aYesNoCancel = abYesNoCancel,
        // The update form's names (UpdateAuditFormUnit).
        mbbYesNo = ambBtnYesNo,
        mbbOkCancel = abOkCancel
    }
}
