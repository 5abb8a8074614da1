/*
 * A toolbar split button that shows the file dialog's current view mode and switches it on click.
 * Setting DialogController moves the ViewModeChanged subscription from the old controller's shell
 * model to the new one and copies the current mode into ViewMode. Clicking asks a helper for the
 * next mode and writes it to the shell model's view controller. ViewMode is never set from the
 * click itself, only copied from the view controller's mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Dialogs.Core.View;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Dialogs {
	[TemplatePart(Name = PART_SplitButton, Type = typeof(SplitButton))]
	class ViewModeChooser : BarSplitButtonItem {
		const string PART_SplitButton = "PART_SplitButton";
		public static readonly DependencyProperty DialogControllerProperty;
		public static readonly DependencyProperty ViewModeProperty;

		static ViewModeChooser() {
			var dProp = DependencyPropertyRegistrator<ViewModeChooser>.New();
			// The change callback receives the old controller so its shell model's handler can be
			// detached before the new one is attached.
			dProp.Register(x => x.DialogController, out DialogControllerProperty, null, (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue));
			dProp.Register(x => x.ViewMode, out ViewModeProperty, default(DevExpress.Dialogs.Core.View.ViewMode));
		}
		public FileDialogController DialogController {
			get { return (FileDialogController)GetValue(DialogControllerProperty); }
			set { SetValue(DialogControllerProperty, value); }
		}
		public DevExpress.Dialogs.Core.View.ViewMode ViewMode {
			get { return (DevExpress.Dialogs.Core.View.ViewMode)GetValue(ViewModeProperty); }
			set { SetValue(ViewModeProperty, value); }
		}
		DevExpress.Dialogs.Core.TreeViewModel ShellModel {
			// Yields null while no DialogController is set.
			get { return DialogController.With(x => x.ShellModel); }
		}
		public ViewModeChooser() {
		}
		protected override void OnItemClick(BarItemLink link, IBarItemLinkControl linkControl) {
			base.OnItemClick(link, linkControl);
			ToggleViewMode();
		}
		void OnDialogControllerChanged(FileDialogController oldValue) {
			// Detaching first keeps a replaced controller's model from still updating this
			// chooser.
			oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
			DialogController.Do(x => {
				SubscribeShellModelEvents(x.ShellModel);
				UpdateCurrentViewMode();
			});
		}
		void SubscribeShellModelEvents(DevExpress.Dialogs.Core.TreeViewModel model) {
			model.Do(x => {
				x.ViewController.ViewModeChanged += OnViewModeChanged;
			});
		}
		void UnsubscribeShellModelEvents(DevExpress.Dialogs.Core.TreeViewModel model) {
			model.Do(x => {
				x.ViewController.ViewModeChanged -= OnViewModeChanged;
			});
		}
		void OnViewModeChanged(object sender, EventArgs e) {
			UpdateCurrentViewMode();
		}
		void UpdateCurrentViewMode() {
			ViewMode = ShellModel.ViewController.Mode;
		}
		void ToggleViewMode() {
			ShellModel.Do(x => {
				// The helper derives the next mode from the current one.
				x.ViewController.Mode = ViewModeChooserHelper.ToggleViewMode(x.ViewController.Mode);
			});
		}
		public void Dispose() {
			// Clearing the property runs the change callback, which detaches the handler; nothing
			// new is attached because Do skips null.
			DialogController = null;
		}
	}
}
