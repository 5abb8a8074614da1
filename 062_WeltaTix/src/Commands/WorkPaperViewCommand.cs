/*
 * Opens the workpaper for an audit post by passing the post and the active storage unit to
 * TWorkpaperItemMd.ExecuteWorkPaper. A post set through Enqueue(string) is used for one run only.
 * When no post is set, the current post from AuditStepViewCommand is used.
 */
using BaseAppStorageUnit;
using MvNavigationTreeUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    internal class WorkPaperViewCommand : BaseCommand
    {
        /// <summary>
        /// Empty means no post was queued; Execute then falls back to the current audit post.
        /// </summary>
        string _post = "";

        public WorkPaperViewCommand(string commandDescription)
        {
            CommandDesecription = commandDescription;
        }

        #region Public Methods

        public override void Execute(object parameter)
        {
            Log.Msg("{0F4087FD-DFC3-46B1-9B94-781DC519EE98}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltCodeTracking, "=> WorkPaperViewCommand");
            LogFunctionCount.Add("{6F4C9D4C-17CB-4253-83FD-AE21F05441E4}");
            string post = _post.Equals("") ? AuditStepViewCommand.GetCurrentAuditPost() : _post;
            TWorkpaperItemMd.ExecuteWorkPaper(App.auditApp.ActiveStorageUnit, post);
            // Cleared after each run, so a later Execute without Enqueue uses the current post
            // again.
            _post = "";

            Log.Msg("{149B9226-B2FE-4724-B484-568DF371266E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltCodeTracking, "WorkPaperViewCommand =>");
        }

        public void Enqueue(string post)
        {
            // Stored before the base Enqueue() call so the queued post is in place when Execute
            // runs.
            _post = post;
            Enqueue();
        }

        public override bool CanExecute(object parameter)
        {
            return IsOtherThanStartPageActive();
        }

        #endregion
    }
}
