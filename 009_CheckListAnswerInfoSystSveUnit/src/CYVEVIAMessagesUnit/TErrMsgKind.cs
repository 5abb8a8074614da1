namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// Kind of a message shown by TMEPMessages.ErrMsg. A few callers name a kind in a way of their own: the later names
    /// stand for the kind their use suggests, which is not shown for certain.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public enum TErrMsgKind
    {
        emsgInfo,
        emsgError,
        ErrImportant = emsgError,
        emsgWarning,
        err_DefUseCaseNotRaised = emsgError,
        // 042's: a caution shown in the status bar (the message interface has no status bar kind).
        ticCautionInStatusBar = emsgWarning
    }
}
