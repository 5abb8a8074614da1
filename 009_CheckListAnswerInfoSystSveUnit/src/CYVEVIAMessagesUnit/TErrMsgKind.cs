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
        err_DefUseCaseNotRaised = emsgError
    }
}
