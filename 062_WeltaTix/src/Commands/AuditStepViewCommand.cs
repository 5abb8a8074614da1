namespace WeltaTix.Commands
{
    /// <summary>
    /// Shows the audit steps of a post (the parameter; the post last visited when none is given) of the active file's
    /// current year (year "1", as the audit programme of the current year is found).
    /// </summary>
    class AuditStepViewCommand : BaseCommand
    {
        public AuditStepViewCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{6B1F0C2E-93D4-4A57-8E26-F1A7C3D5B904}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> AuditStepViewCommand");
            App.auditApp.ShowAuditStepView(parameter as string);
            Classes.Log.Msg("{0D8E4A73-2C6B-4F19-A5E0-7B3C9D1F6E28}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "AuditStepViewCommand =>");
        }

        /// <summary>
        /// The post last visited in the active file; an empty string instead of null when there is no app or no active
        /// storage unit.
        /// </summary>
        public static string GetCurrentAuditPost()
        {
            if (App.auditApp != null && App.auditApp.ActiveStorageUnit != null)
                return App.auditApp.ActiveStorageUnit.LastVisitedPost;
            else
                return "";
        }

        public override bool CanExecute(object parameter)
        {
            return IsOtherThanStartPageActive();
        }
    }
}
