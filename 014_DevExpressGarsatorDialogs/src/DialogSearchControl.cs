/*
 * Keeps this search box and the dialog's navigation controller in sync in both directions. Text
 * typed here is sent to the navigation controller's Search, and the controller's SearchTextChanged
 * event writes its text back into SearchText. Both directions run through the same searchLocker,
 * so each one only acts when the locker is not already held. The event subscription follows the
 * DialogController property: it is moved from the old controller's shell model to the new one
 * whenever the property changes.
 */
namespace DevExpress.Xpf.Dialogs {
    using System.Windows;
    using DevExpress.Mvvm.Native;
    using DevExpress.Xpf.Dialogs.Helpers;
    using DevExpress.Xpf.Editors;
    using DevExpress.Mvvm.UI.Native;

    class DialogSearchControl : SearchControl {
        public static readonly DependencyProperty DialogControllerProperty;
        /// <summary>
        /// Shared by both sync directions, so a text change started by one side is not sent back
        /// through the other.
        /// </summary>
        DialogLocker searchLocker;

        static DialogSearchControl() {
            DependencyPropertyRegistrator<DialogSearchControl>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, null,
                          (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue));
        }

        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        DevExpress.Dialogs.Core.TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }

        public DialogSearchControl() {
            searchLocker = new DialogLocker();
        }

        void OnDialogControllerChanged(FileDialogController oldValue) {
            // Detaches from the previous model first, so a replaced controller no longer pushes
            // its search text into this box; when the property is cleared, nothing new is
            // subscribed.
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            ShellModel.Do(model => SubscribeShellModelEvents(model));
        }

        void SubscribeShellModelEvents(DevExpress.Dialogs.Core.TreeViewModel model) {
            model.Do(x => x.NavigationController.SearchTextChanged += OnSearchTextChanged);
        }

        void UnsubscribeShellModelEvents(DevExpress.Dialogs.Core.TreeViewModel model) {
            model.Do(x => x.NavigationController.SearchTextChanged -= OnSearchTextChanged);
        }

        protected override void SearchTextChanged(string oldValue, string newValue) {
            base.SearchTextChanged(oldValue, newValue);
            searchLocker.DoLockedActionIfNotLocked(() =>
                ShellModel.Do(x => x.NavigationController.Search(newValue))
            );
        }

        void OnSearchTextChanged(object sender, DevExpress.Dialogs.Core.Navigation.SearchTextChangeEventArgs e) {
            searchLocker.DoLockedActionIfNotLocked(() => SearchText = e.SearchText);
        }

        public void Dispose() {
            // Clearing the property runs OnDialogControllerChanged, which removes the handler from
            // the old shell model.
            DialogController = null;
        }
    }
}
