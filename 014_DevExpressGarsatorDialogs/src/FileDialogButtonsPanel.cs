/*
 * Extends the button panel for file dialogs so closing goes through
 * FileDialogController.RequestCloseDialog instead of a plain true or false result. It handles the
 * shell model's ViewController.Accepted event, attached and detached through the base class hooks
 * when the controller changes, and forwards the accepted result. The accept button instead sends
 * the FileName property. Both routes run through one DialogLocker, with the button route taking
 * the lock.
 */
namespace DevExpress.Xpf.Dialogs {
    using DevExpress.Dialogs.Core;
    using DevExpress.Dialogs.Core.View.Behaviors;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Xpf.Dialogs.Helpers;
    using System.Windows;
    internal class FileDialogButtonsPanel : DialogButtonsPanelBase {
        #region fields
        public static readonly DependencyProperty FileNameProperty;
        DialogLocker dialogCloseLocker;
        static FileDialogButtonsPanel() {
            DependencyPropertyRegistrator<FileDialogButtonsPanel>.New()
                .Register(x => x.FileName, out FileNameProperty, (string)null);
        }
        #endregion
        #region properties
        /// <summary>
        /// Shares the base DialogControllerProperty; the stored value must be a
        /// FileDialogController for this getter's cast to succeed.
        /// </summary>
        public FileDialogController DialogController
        {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
        #endregion
        public FileDialogButtonsPanel() {
            // One locker per panel, shared by the accept button and the Accepted handler.
            dialogCloseLocker = new DialogLocker();
        }
        #region subscribing
        protected override void SubscribeShellModelEvents(TreeViewModel model) {
            base.SubscribeShellModelEvents(model);
            model.Do(x => x.ViewController.Accepted += OnDialogCloseRequested);
        }
        protected override void UnsubscribeShellModelEvents(TreeViewModel model) {
            base.UnsubscribeShellModelEvents(model);
            model.Do(x => x.ViewController.Accepted -= OnDialogCloseRequested);
        }
        void OnDialogCloseRequested(object sender, AcceptEventArgs e) {
            // The request runs only if the locker is not held, so it is coordinated with the
            // accept button's locked request.
            dialogCloseLocker.DoIfNotLocked(() => {
                DialogController.RequestCloseDialog(e.AcceptInfo.Result);
            });
        }
        #endregion
        protected override void OnAcceptButtonClicked() {
            // Replaces the base close with true: the typed FileName is sent instead, and Do skips
            // the call when no controller is set.
            dialogCloseLocker.DoLockedActionIfNotLocked(() => {
                DialogController.Do(x => x.RequestCloseDialog(FileName));
            });
        }
    }
}
