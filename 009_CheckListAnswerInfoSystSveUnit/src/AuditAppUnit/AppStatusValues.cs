namespace AuditAppUnit
{
    /// <summary>
    /// The application states the WPF start sets in TAuditApp.AppStatusSet: the program is shutting
    /// down (OnExit), or an unhandled exception is being reported.
    /// </summary>
    public static class AppStatusValues
    {
        public const TAppStatusSet OnExitStarted = TAppStatusSet.asDestroying;
        public const TAppStatusSet StateUnhandledException = TAppStatusSet.asError;
    }
}
