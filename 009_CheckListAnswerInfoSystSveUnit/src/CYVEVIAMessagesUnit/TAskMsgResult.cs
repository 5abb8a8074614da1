namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// The user's answer to TMEPMessages.AskMsg.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TAskMsgResult
    {
        amrYes,
        // The external-file commands' name (062).
        arYes = amrYes,
        amrNo,
        // The Delphi message interface's names (051).
        mrYes = amrYes,
        // The Delphi message interface's names (051).
        mrNo = amrNo,
        mrOK,
        mrCancel,
        // The audit application object's names (AuditAppUnit).
        rYes = amrYes,
        rNo = amrNo,
        rOK = mrOK,
        rCancel = mrCancel,
        // The update form's names (UpdateAuditFormUnit).
        mrbYes = amrYes,
        mrbOk = mrOK
    }
}
