/*
 * Provides a templated accept and cancel button pair that closes a dialog through its
 * DialogController. The template supplies both buttons by part name, and OnApplyTemplate rebinds
 * their Click handlers and fills their captions from the controller. When DialogController
 * changes, the old controller's shell model is passed to an unsubscribe hook and the new one's to
 * a subscribe hook, both virtual for subclasses, and the captions are refreshed. Accept goes
 * through an overridable method that by default closes with true, and cancel closes with false;
 * with no controller set, both clicks do nothing.
 */
namespace DevExpress.Xpf.Dialogs {
    using DevExpress.Dialogs.Core;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    [TemplatePart(Name = PART_AcceptButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_CancelButton, Type = typeof(Button))]
    class DialogButtonsPanelBase : Control {
        #region fields
        const string PART_AcceptButton = "PART_AcceptButton";
        const string PART_CancelButton = "PART_CancelButton";
        public static readonly DependencyProperty DialogControllerProperty;
        /// <summary>
        /// Registers the property with a null default and a change callback that receives the old
        /// value. The default style key is overridden so the style for this type supplies the
        /// template.
        /// </summary>
        static DialogButtonsPanelBase() {
            DependencyPropertyRegistrator<DialogButtonsPanelBase>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, (DialogControllerBase)null,
                    (o, e) => o.OnDialogControllerChanged((DialogControllerBase)e.OldValue)
                )
                .OverrideDefaultStyleKey();
        }
        #endregion
        #region properties
        public DialogControllerBase DialogController
        {
            get { return (DialogControllerBase)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        /// <summary>
        /// Null when no controller is set, because With yields the default instead of dereferencing
        /// a null controller.
        /// </summary>
        protected TreeViewModel ShellModel
        {
            get { return DialogController.With(x => x.ShellModel); }
        }
        protected internal Button AcceptButton { get; set; }
        protected internal Button CancelButton { get; set; }
        #endregion
        #region Template
        public override void OnApplyTemplate() {
            // Handlers come off the current buttons before the new parts are read, so reapplying a
            // template neither leaves handlers on old buttons nor adds a second handler to the
            // same button.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            // A missing part, or one that is not a Button, gives null, and every later step skips
            // null buttons through Do.
            AcceptButton = GetTemplateChild(PART_AcceptButton) as Button;
            CancelButton = GetTemplateChild(PART_CancelButton) as Button;
            SubscribeEvents();
            // Captions are set here and again on controller change, since either the buttons or
            // the controller may be ready first.
            SetButtonsNames();
        }
        void SubscribeEvents() {
            AcceptButton.Do(x => x.Click += OnAcceptButtonClicked);
            CancelButton.Do(x => x.Click += OnCancelButtonClicked);
        }
        void UnsubscribeEvents() {
            AcceptButton.Do(x => x.Click -= OnAcceptButtonClicked);
            CancelButton.Do(x => x.Click -= OnCancelButtonClicked);
        }
        #endregion
        #region Model events
        void OnDialogControllerChanged(DialogControllerBase oldValue) {
            // The callback has only the old value; the new controller's model is read back through
            // ShellModel.
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            ShellModel.Do(model => {
                SubscribeShellModelEvents(model);
                SetButtonsNames();
            });
        }
        /// <summary>
        /// Empty hooks: a subclass attaches to the model here and detaches in the matching
        /// override, which receives the previous controller's model.
        /// </summary>
        protected virtual void SubscribeShellModelEvents(TreeViewModel model) { }
        protected virtual void UnsubscribeShellModelEvents(TreeViewModel model) { }
        #endregion
        #region Buttons
        void SetButtonsNames() {
            // With no controller, each button's content becomes null.
            AcceptButton.Do(button => button.Content = DialogController.With(controller => controller.GetAcceptButtonName()));
            CancelButton.Do(button => button.Content = DialogController.With(controller => controller.GetCancelButtonName()));
        }
        void OnAcceptButtonClicked(object sender, RoutedEventArgs e) { OnAcceptButtonClicked(); }
        protected virtual void OnAcceptButtonClicked() {
            CloseDialog(true);
        }
        void OnCancelButtonClicked(object sender, RoutedEventArgs e) {
            CloseDialog(false);
        }
        protected void CloseDialog(bool dialogResult) {
            DialogController.Do(x => x.CloseDialog(dialogResult));
        }
        #endregion
        /// <summary>
        /// Clearing the property runs the change callback, which unsubscribes from the old
        /// controller's shell model.
        /// </summary>
        public void Dispose() {
            DialogController = null;
        }
    }
}
