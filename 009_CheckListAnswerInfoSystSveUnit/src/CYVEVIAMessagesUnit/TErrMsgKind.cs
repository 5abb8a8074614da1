namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// Kind of a message shown by TMEPMessages.ErrMsg.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TErrMsgKind
    {
        emsgInfo,
        emsgError,
        emError = emsgError,
        ErrImportant = emsgError,
        emsgWarning,
        mkWarning = emsgWarning,
        err_DefUseCaseNotRaised = emsgError,
        emkError = emsgError,
        // The Delphi message interface's names (051); a warning is its own kind.
        ekError = emsgError,
        ekInformation = emsgInfo,
        mkError = emsgError,
        ekWarning = emsgWarning,
        Error = emsgError,
        // 003's names.
        kWarning = emsgWarning,
        kInformation = emsgInfo,
        // 042's: a caution shown in the status bar (the message interface has no status bar kind).
        ticCautionInStatusBar = emsgWarning,
        // The audit application object's names (AuditAppUnit).
        erInfo = emsgInfo,
        erInformation = emsgInfo,
        // 062's risk dialog's name.
        msgError = emsgError,
        // 009's XBRL export (BvExportXbrlUnit) and 062's XBRL filing dialog.
        ek_Error = emsgError,
        Warning = emsgWarning,
        // the form list of printouts (062 Reports).
        emkErrMsg = emsgError
    }
}
