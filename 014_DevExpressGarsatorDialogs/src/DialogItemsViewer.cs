/*
 * Shows the shell objects of a file dialog in a DevExpress grid and keeps that grid in step with a
 * FileDialogController and its shell model's view controller. Assigning DialogController
 * unsubscribes the previous controller and its view controller, subscribes the new ones, rebuilds
 * drag-drop and the context menu for the controller's Handle, and loads the current items.
 * Selection made in the grid is pushed to the view controller, except while SelectionLocker is
 * held during refreshes that clear it. Renaming switches the view to editable cell navigation; a
 * postponed action restores row navigation and the earlier selection once the editor hides, the
 * view mode changes or the dialog closes.
 */
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Dialogs.Core.View;
using DevExpress.Dialogs.Core.View.Behaviors;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Dialogs.ContextMenu;
using DevExpress.Xpf.Dialogs.Helpers;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevExpress.Xpf.Dialogs {
	/// <summary>
	/// Several viewers may share one controller, each with its own VisibleViewMode; only the one
	/// whose mode matches the view controller's mode is shown and reacts to loading and icon-size
	/// changes.
	/// </summary>
	class DialogItemsViewer : GridControl, ICommandsProvider {
		public static readonly DependencyProperty VisibleViewModeProperty;
		public static readonly DependencyProperty NativeIconSizeProperty;
		public static readonly DependencyProperty DialogControllerProperty;
		static DialogItemsViewer() {
			// Defaults are Details, 16 and null; changes to VisibleViewMode and DialogController
			// go to handlers that receive the old value.
			DependencyPropertyRegistrator<DialogItemsViewer>.New()
				.Register<ViewMode>(x => x.VisibleViewMode, out VisibleViewModeProperty, ViewMode.Details, (d, e) => d.OnVisibleViewModeChanged((ViewMode)e.OldValue))
				.Register<int>(x => x.NativeIconSize, out NativeIconSizeProperty, 16)
				.Register<FileDialogController>(x => x.DialogController, out DialogControllerProperty, null, (d, e) => d.OnDialogControllerChanged((FileDialogController)e.OldValue));
		}
		public ViewMode VisibleViewMode {
			get { return (ViewMode)GetValue(VisibleViewModeProperty); }
			set { SetValue(VisibleViewModeProperty, value); }
		}
		public int NativeIconSize {
			get { return (int)GetValue(NativeIconSizeProperty); }
			set { SetValue(NativeIconSizeProperty, value); }
		}
		public FileDialogController DialogController {
			get { return (FileDialogController)GetValue(DialogControllerProperty); }
			set { SetValue(DialogControllerProperty, value); }
		}
		/// <summary>
		/// Null while no controller is set, so most handlers go through Do, With or Return.
		/// </summary>
		TreeViewModel ShellModel { get { return MayBe.With(DialogController, x => x.ShellModel); } }
		/// <summary>
		/// Falls back to single selection when no controller is set.
		/// </summary>
		bool Multiselect { get { return MayBe.Return(DialogController, x => x.Multiselect, () => false); } }
		GridColumn editingColumn;
		/// <summary>
		/// RenameNewFolderAction holds the new folder's info from the request until the data source
		/// has been refreshed; DisableRenamePropertiesStateAction holds the selection captured
		/// before a rename until editing ends.
		/// </summary>
		DialogPostponedAction<NewFolderInfo> RenameNewFolderAction { get; set; }
		DialogPostponedAction<SelectionInfo> DisableRenamePropertiesStateAction { get; set; }
		ItemsViewerDragDropHelper dragDropHelper;
		/// <summary>
		/// While locked, UpdateShellViewSelection does nothing, so selection changes made by
		/// refreshes never reach the view controller.
		/// </summary>
		DialogLocker SelectionLocker { get; set; }
		ContextMenuProvider contextMenuProvider;
		public DialogItemsViewer() {
			CurrentItemChanged += OnCurrentItemChanged;
			RenameNewFolderAction = new DialogPostponedAction<NewFolderInfo>(RenameNewFolder);
			DisableRenamePropertiesStateAction = new DialogPostponedAction<SelectionInfo>(DisableRenamePropertiesState);
			SelectionLocker = new DialogLocker();
		}
		void InitializeProperties() {
			DesignTimeShowSampleData = false;
			ShowBorder = false;
			// Re-evaluated each time the shell model is applied, because Multiselect comes from
			// the current controller.
			SelectionMode = Multiselect ? MultiSelectMode.Row : MultiSelectMode.None;
		}
		void InitializeColumns() {
			// Kept in a field because its Name ("DisplayText") is what OnCellValueChangedCore
			// checks to recognise a rename edit.
			editingColumn = CreateColumn(DialogsLocalizer.GetString(DialogsStringId.Item), "DisplayText", 200d);
			Columns.Add(editingColumn);
			Columns.Add(CreateColumn(DialogsLocalizer.GetString(DialogsStringId.DateModified), "DateModified", 90d));
			Columns.Add(CreateColumn(DialogsLocalizer.GetString(DialogsStringId.Type), "TypeName", 90d));
			Columns.Add(CreateColumn(DialogsLocalizer.GetString(DialogsStringId.Size), "Size", 60d));
		}
		GridColumn CreateColumn(string header, string fieldName, double width) {
			GridColumn column = new GridColumn();
			column.Header = header;
			// Name and FieldName are the same string, so a column can be identified later by its
			// bound field.
			column.Name = fieldName;
			column.FieldName = fieldName;
			column.Width = new GridColumnWidth(width);
			return column;
		}
		void OnDialogControllerChanged(FileDialogController oldValue) {
			// The old controller's shell model is read here, before the new controller is
			// involved, so handlers are removed from the view controller they were added to.
			oldValue.Do(x => {
				UnsubscribeDialogControllerEvents(x);
				UnsubscribeShellModelEvents(x.ShellModel);
			});
			DialogController.Do(x => {
				SubscribeDialogControllerEvents(x);
				UpdateComponentsViaHandle();
			});
			// ShellModel now reads the new controller; when it is null nothing is subscribed and
			// the items source is left as it was.
			ShellModel.Do(model => {
				SubscribeShellModelEvents(model);
				UpdatePropertiesViaShellModel();
			});
		}
		void SubscribeDialogControllerEvents(FileDialogController dialogController) {
			dialogController.Do(x => {
				x.HandleChanged += OnHandleChanged;
				x.MakeNewFolderRequested += OnMakeNewFolderRequested;
				x.DialogClosing += OnDialogClosing;
			});
		}
		void UnsubscribeDialogControllerEvents(FileDialogController dialogController) {
			dialogController.Do(x => {
				x.HandleChanged -= OnHandleChanged;
				x.MakeNewFolderRequested -= OnMakeNewFolderRequested;
				x.DialogClosing -= OnDialogClosing;
			});
		}
		void SubscribeShellModelEvents(TreeViewModel model) {
			model.Do(x => {
				x.RefreshImages += OnImagesRefreshed;
				x.ViewController.ViewModeChanged += OnViewModeChanged;
				x.ViewController.IconSizeChanged += OnIconSizeChanged;
				x.ViewController.ItemsAsyncCalculationBegin += OnViewControllerItemsAsyncCalculationBegin;
				x.ViewController.ItemsAsyncCalculationEnd += OnViewControllerItemsAsyncCalculationEnd;
				x.ViewController.DataSourceUpdated += OnViewControllerDataSourceUpdated;
				x.ViewController.DataSourceItemChanged += OnViewControllerDataSourceItemChanged;
				x.ViewController.ItemImageChanged += OnDataItemImageChanged;
			});
		}
		void UnsubscribeShellModelEvents(TreeViewModel model) {
			model.Do(x => {
				x.RefreshImages -= OnImagesRefreshed;
				x.ViewController.ViewModeChanged -= OnViewModeChanged;
				x.ViewController.IconSizeChanged -= OnIconSizeChanged;
				x.ViewController.ItemsAsyncCalculationBegin -= OnViewControllerItemsAsyncCalculationBegin;
				x.ViewController.ItemsAsyncCalculationEnd -= OnViewControllerItemsAsyncCalculationEnd;
				x.ViewController.DataSourceUpdated -= OnViewControllerDataSourceUpdated;
				x.ViewController.DataSourceItemChanged -= OnViewControllerDataSourceItemChanged;
				x.ViewController.ItemImageChanged -= OnDataItemImageChanged;
			});
		}
		void OnHandleChanged(object sender, EventArgs e) {
			UpdateComponentsViaHandle();
		}
		/// <summary>
		/// Drag-drop and the context menu are both built around DialogController.Handle, so each is
		/// disposed and created again on controller assignment and on every HandleChanged.
		/// </summary>
		void UpdateComponentsViaHandle() {
			DisposeDragDrop();
			DisposeContextMenu();
			InitializeDragDrop();
			InitializeContextMenu();
		}
		void UpdatePropertiesViaShellModel() {
			InitializeProperties();
			UpdateNativeIconSize();
			UpdateVisibilityViaViewMode();
			// Only reached from inside ShellModel.Do, so ShellModel is not null here.
			UpdateItemsSource(ShellModel.ViewController.Items);
		}
		void OnVisibleViewModeChanged(ViewMode oldValue) {
			UpdateVisibilityViaViewMode();
		}
		void OnIconSizeChanged(object sender, EventArgs e) {
			UpdateNativeIconSize();
		}
		void OnViewModeChanged(object sender, EventArgs e) {
			// An open rename editor is closed first, so a switch of view mode never leaves the
			// grid in cell-editing navigation.
			CancelRename();
			UpdateVisibilityViaViewMode();
			UpdateNativeIconSize();
		}
		void UpdateEditingColumnSetting() {
			// Icon modes centre and wrap the item text; this runs only from OnViewChanged, so it
			// follows the VisibleViewMode current when the view is attached.
			editingColumn.EditSettings = new TextEditSettings() {
				HorizontalContentAlignment = IsIconViewMode(VisibleViewMode) ? EditSettingsHorizontalAlignment.Center : EditSettingsHorizontalAlignment.Left,
				TextWrapping = IsIconViewMode(VisibleViewMode) ? TextWrapping.Wrap : TextWrapping.NoWrap
			};
		}
		void UpdateVisibilityViaViewMode() {
			Visibility = IsViewModeVisible() ? Visibility.Visible : Visibility.Collapsed;
		}
		/// <summary>
		/// With no shell model the mode is taken as Details. Example: VisibleViewMode LargeIcons
		/// with controller mode MediumIcons gives true since both are icon modes; VisibleViewMode
		/// Details with mode ExtraLarge gives false.
		/// </summary>
		bool IsViewModeVisible() {
			ViewMode mode = ShellModel.Return(x => x.ViewController.Mode, () => ViewMode.Details);
			if (mode == VisibleViewMode)
				return true;
			if (IsIconViewMode(VisibleViewMode) && IsIconViewMode(mode))
				return true;
			return false;
		}
		bool IsIconViewMode(ViewMode mode) {
			switch (mode) {
				case ViewMode.ExtraLarge:
				case ViewMode.LargeIcons:
				case ViewMode.MediumIcons:
					return true;
				default:
					return false;
			}
		}
		protected override void OnViewChanged(DataViewBase oldValue, DataViewBase newValue) {
			// Handlers are removed from the outgoing view before the base class replaces View,
			// then added to the new one.
			UnsubscribeViewEvents();
			base.OnViewChanged(oldValue, newValue);
			SubscribeViewEvents();
			InitializeColumns();
			UpdateEditingColumnSetting();
			(oldValue as DialogTreeListView).Do(x => x.ClearDataProviderSource());
		}
		void SubscribeViewEvents() {
			View.GotFocus += OnViewFocused;
			(View as GridViewBase).Do(view => {
				view.HiddenEditor += OnEditorHidden;
				view.ShownEditor += OnEditorShown;
				view.CellValueChanging += OnCellValueChanging;
				view.CellValueChanged += OnCellValueChanged;
			});
			(View as TreeListView).Do(view => {
				view.HiddenEditor += OnEditorHidden;
				view.ShownEditor += OnEditorShown;
				view.CellValueChanging += OnCellValueChanging;
				view.CellValueChanged += OnCellValueChanged;
			});
		}
		void UnsubscribeViewEvents() {
			View.GotFocus -= OnViewFocused;
			(View as GridViewBase).Do(view => {
				view.HiddenEditor -= OnEditorHidden;
				view.ShownEditor -= OnEditorShown;
				view.CellValueChanging -= OnCellValueChanging;
				view.CellValueChanged -= OnCellValueChanged;
			});
			(View as TreeListView).Do(view => {
				view.HiddenEditor -= OnEditorHidden;
				view.ShownEditor -= OnEditorShown;
				view.CellValueChanging -= OnCellValueChanging;
				view.CellValueChanged -= OnCellValueChanged;
			});
		}
		void UpdateNativeIconSize() {
			// Only the viewer currently shown takes the controller's icon size; without a shell
			// model the current value is kept.
			if (IsViewModeVisible()) {
				NativeIconSize = ShellModel.Return(x => x.ViewController.IconSize, () => NativeIconSize);
			}
		}
		void OnImagesRefreshed(object sender, EventArgs e) {
			RefreshSource();
		}
		void RefreshSource() {
			// Locked so that clearing the selection after the refresh is not reported to the view
			// controller as an empty selection.
			SelectionLocker.DoLockedAction(() => {
				RefreshData();
				ClearSelection();
			});
		}
		void OnViewControllerItemsAsyncCalculationBegin(object sender, EventArgs e) {
			// The panel is only raised on the visible viewer, while UpdateDataSourceAsync hides it
			// on every viewer.
			if (IsViewModeVisible()) {
				ShowLoadingPanel = true;
			}
		}
		void OnViewControllerItemsAsyncCalculationEnd(object sender, EventArgs e) {
			UpdateDataSourceAsync();
		}
		void OnViewControllerDataSourceUpdated(object sender, EventArgs e) {
			RefreshSource();
			// Now that the source is refreshed, a folder queued by OnMakeNewFolderRequested can be
			// found and put into rename.
			RenameNewFolderAction.DoIfPostponed();
		}
		void OnViewControllerDataSourceItemChanged(object sender, EventArgs e) {
			RefreshSource();
		}
		void UpdateDataSourceAsync() {
			// Runs synchronously on the control's dispatcher at Send priority, the highest, so the
			// source is swapped before the caller continues.
			Dispatcher.Invoke(DispatcherPriority.Send, new Action(() => {
				// Any open rename is closed before its row can disappear from the new source.
				CancelRename();
				SelectionLocker.DoLockedAction(() => {
					// ItemsSource becomes null if the shell model is gone.
					UpdateItemsSource(ShellModel.With(x => x.ViewController.Items));
					ClearSelection();
					UpdateLayout();
				});
				ShowLoadingPanel = false;
			}));
		}
		void OnDataItemImageChanged(object sender, EventArgs e) {
			Dispatcher.Invoke(new Action(() => {
				RefreshSource();
			}));
		}
		void UpdateItemsSource(DevExpress.Dialogs.Core.Collections.ISupportDisposeItemsCollection<IShellObject> itemsSource) {
			// Batches the source swap so the grid reprocesses its data once.
			BeginDataUpdate();
			ItemsSource = itemsSource;
			EndDataUpdate();
		}
		protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
			base.OnMouseDoubleClick(e);
			ShellModel.Do(x => {
				// HitTest expects screen coordinates, so the mouse position is converted first.
				DialogItemsViewerHitInfo info = HitTest(PointToScreen(e.GetPosition(this)));
				// When the hit reports the data area the focused item is cleared; otherwise it is
				// the row under the cursor.
				x.ViewController.FocusedItem = info.IsDataArea ? null : info.ShellObject;
				x.ViewController.MouseDoubleClick(KeyboardAndMouseHelper.ConvertToCoreButton(e.ChangedButton), contextMenuProvider);
			});
		}
		void OnMakeNewFolderRequested(object sender, MakeNewFolderRequestEventArgs e) {
			// Only requests made from the file browser are renamed here; the rename waits until
			// the data source has been updated.
			if (e.RenameContext == NewFolderRenameContext.FileBrowser) {
				RenameNewFolderAction.Postpone(e.FolderInfo);
			}
		}
		void RenameNewFolder(NewFolderInfo folderInfo) {
			// The folder is matched by FullText against the requested name; if the source is
			// missing or nothing matches, no rename starts.
			var folder = GetNewFolderInSource(folderInfo);
			if (folder == null) return;
			Focus();
			CurrentItem = folder;
			SelectedItem = folder;
			// Layout is brought up to date so the new current row exists before the editor is
			// shown on it.
			UpdateLayout();
			ProcessRename();
		}
		IShellObjectFolder GetNewFolderInSource(NewFolderInfo folderInfo) {
			return (ItemsSource as DevExpress.Dialogs.Core.Collections.ISupportDisposeItemsCollection<IShellObject>)
				.With(source =>
					source.OfType<IShellObjectFolder>().FirstOrDefault(folder => Equals(folder.FullText, folderInfo.Name)));
		}
		void InitializeDragDrop() {
			AllowDrop = true;
			// The helper receives a factory for drop-target info plus callbacks that hide the
			// selection rectangle while dragging and show it again afterwards.
			dragDropHelper = new ItemsViewerDragDropHelper(this,
				CreateTargetInfo, InitializeDragDropState, ResetDragDropState);
		}
		void InitializeDragDropState() {
			View.ShowSelectionRectangle = false;
		}
		void ResetDragDropState() {
			View.ShowSelectionRectangle = true;
		}
		void DisposeDragDrop() {
			dragDropHelper.Do(x => x.Dispose());
		}
		ItemsViewerDragDropTargetInfo CreateTargetInfo(Point p) {
			return new ItemsViewerDragDropTargetInfo(HitTest(p), Multiselect,
				 DialogController.Handle);
		}
		DialogItemsViewerHitInfo HitTest(Point screenPoint) {
			Point point = this.PointFromScreen(screenPoint);
			// These defaults stand for views other than CardView and TreeListView: no row, in the
			// column panel and in the data area, which resolves to the current folder.
			int rowHandle = -1;
			bool inColumnPanel = true, inDataArea = true;
			if (View is CardView) {
				CardView view = View as CardView;
				CardViewHitInfo test = view.CalcHitInfo(point);
				rowHandle = test.RowHandle;
				inDataArea = test.IsDataArea;
			}
			if (View is TreeListView) {
				TreeListView view = View as TreeListView;
				TreeListViewHitInfo test = view.CalcHitInfo(point);
				rowHandle = test.RowHandle;
				inColumnPanel = test.InColumnPanel;
				inDataArea = test.IsDataArea;
			}
			IShellObject shellObject;
			// Outside the data area the row under the point is used; inside it the current folder
			// of the navigation controller stands in as the target.
			if (!inDataArea) {
				shellObject = (IShellObject)GetRow(rowHandle);
			} else {
				shellObject = ShellModel.With(x => x.NavigationController.CurrentFolder);
			}
			// The selection is copied into an array, so the hit info holds what was selected at
			// the moment of the test.
			return new DialogItemsViewerHitInfo(inColumnPanel, inDataArea, shellObject, GetViewSelection().ToArray());
		}
		void InitializeContextMenu() {
			contextMenuProvider = new ContextMenuProvider(DialogController.Handle, this);
		}
		void OnViewFocused(object sender, RoutedEventArgs e) {
			ShellModel.Do(x => {
				x.ViewController.SetContext(BehaviorContext.ItemsViewerContext);
			});
		}
		protected override void OnMouseUp(MouseButtonEventArgs e) {
			base.OnMouseUp(e);
			Point screenPoint = this.PointToScreen(e.GetPosition(this));
			var hitInfo = HitTest(screenPoint);
			// A click that hits no object in the column panel, such as on a header, is not passed
			// on to the view controller.
			if (hitInfo.ShellObject == null && hitInfo.InColumnPanel) return;
			ShellModel.Do(x => {
				x.ViewController.FocusedItem = hitInfo.ShellObject;
				x.ViewController.MouseUp(KeyboardAndMouseHelper.ConvertToCoreButton(e.ChangedButton), contextMenuProvider);
			});
		}
		#region ICommandsProvider Members
		bool ICommandsProvider.ProcessCommand(ContextMenuCommandEventArgs args) {
			// The current view behaviour's context-menu handler gets the command first; only
			// Rename is handled locally after it.
			bool processed = ShellModel.ViewController.CurrentViewBehavior.ContextMenuBehavior.DoWith(x => x.ProcessCommand(args, false));
			if (processed) return true;
			if (ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.RenameCommand)) {
				ProcessRename();
				return true;
			}
			return false;
		}
		IEnumerable<QueryMenuItemInfo> ICommandsProvider.QueryCustomItems(object context) {
			// A Select All entry is offered only in the items menu context; other contexts get
			// null.
			if (!Equals(context, ContextMenuManagerContexts.ItemsMenuContext)) return null;
			return new[] {
				new QueryMenuItemInfo(DialogsLocalizer.GetString( DialogsStringId.SelectAll), 0, true, true, ContextMenuCommandNames.SelectCommand),
			};
		}
		IEnumerable<RemovedMenuItemInfo> ICommandsProvider.QueryRemovedIndexes(IEnumerable<RemovedMenuItemInfo> menuItems, object context) {
			if (!Equals(context, ContextMenuManagerContexts.ViewContext)) return null;
			// In the view context, every menu item without a command name is reported for removal.
			return menuItems.Where(x => string.IsNullOrEmpty(x.CommandName));
		}
		void DisposeContextMenu() {
			contextMenuProvider.Do(x => x.Dispose());
		}
		#endregion
		/// <summary>
		/// Snapshot of the selection mode and selected rows taken before a rename, used to restore
		/// them once editing stops.
		/// </summary>
		struct SelectionInfo {
			public MultiSelectMode SelectionMode { get; private set; }
			public List<object> SelectedItems { get; private set; }
			public SelectionInfo(MultiSelectMode selectionMode, List<object> selectedItems)
				: this() {
				this.SelectionMode = selectionMode;
				this.SelectedItems = selectedItems;
			}
		}
		protected override void OnMouseDown(MouseButtonEventArgs e) {
			base.OnMouseDown(e);
			Point screenPoint = this.PointToScreen(e.GetPosition(this));
			DialogItemsViewerHitInfo hitInfo = HitTest(screenPoint);
			// A mouse down that the hit test reports as data area clears the selection.
			if (hitInfo.IsDataArea)
				ClearSelection();
		}
		void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e) {
			UpdateShellViewSelection();
		}
		protected override void RaiseSelectionChanged(GridSelectionChangedEventArgs e) {
			base.RaiseSelectionChanged(e);
			UpdateShellViewSelection();
		}
		void UpdateShellViewSelection() {
			// Skipped while SelectionLocker holds, so refreshes that reset the selection leave the
			// view controller's selection untouched.
			SelectionLocker.DoIfNotLocked(() => {
				ShellModel.Do(x => {
					x.ViewController.SelectedItems = GetViewSelection();
				});
			});
		}
		void ClearSelection() {
			// SelectedItems can be null, so it is cleared only when present.
			SelectedItems.Do(x => x.Clear());
			SelectedItem = null;
			CurrentItem = null;
		}
		IEnumerable<IShellObject> GetViewSelection() {
			// In single-selection mode the current item alone is the selection, giving one element
			// or none.
			if (SelectionMode == MultiSelectMode.None) return ((IShellObject)CurrentItem).YieldIfNotNull();
			return SelectedItems
			.Return(x => x.OfType<IShellObject>(), Enumerable.Empty<IShellObject>);
		}
		void OnDialogClosing(object sender, DialogClosingEventArgs e) {
			CancelRename();
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Key == Key.F2) {
				ProcessRename();
			}
		}
		void ProcessRename() {
			// The rename target is SelectedItem; objects that cannot be renamed are ignored.
			var editingObject = SelectedItem as IShellObject;
			if (editingObject == null || !editingObject.CanRename)
				return;
			// The selection is captured before EnableRenamePropertiesState switches to
			// MultiSelectMode.None, which would drop a multi-row selection.
			DisableRenamePropertiesStateAction.Postpone(new SelectionInfo(
				SelectionMode,
				SelectedItems.With(x => x.Cast<object>().ToList())));
			EnableRenamePropertiesState();
			Rename();
		}
		void EnableRenamePropertiesState() {
			View.AllowEditing = true;
			View.ShowFocusedRectangle = true;
			UpdateNavigationStyle(GridViewNavigationStyle.Cell, MultiSelectMode.None);
		}
		void Rename() {
			View.ShowEditor(true);
		}
		void DisableRenamePropertiesState(SelectionInfo selectionInfo) {
			View.AllowEditing = false;
			View.ShowFocusedRectangle = false;
			UpdateNavigationStyle(GridViewNavigationStyle.Row, selectionInfo.SelectionMode);
			// Puts back the rows that were selected before editing began.
			SelectedItems = selectionInfo.SelectedItems;
		}
		void CancelRename() {
			View.CloseEditor();
			DisableRenamePropertiesStateAction.DoIfPostponed();
		}
		void UpdateNavigationStyle(GridViewNavigationStyle style, MultiSelectMode mode) {
			// Changing NavigationStyle and SelectionMode can reset the current and selected rows,
			// so both are saved first and reapplied afterwards.
			var selection = SelectedItem;
			var currentItem = CurrentItem;
			View.NavigationStyle = style;
			SelectionMode = mode;
			CurrentItem = currentItem;
			SelectedItem = selection;
		}
		void OnEditorShown(object sender, TreeListEditorEventArgs e) {
			OnEditorShownCore();
		}
		void OnEditorShown(object sender, EditorEventArgs e) {
			OnEditorShownCore();
		}
		void OnEditorShownCore() {
			// The active editor is made writable when shown and again on each value change, so the
			// rename text can always be typed.
			View.ActiveEditor.IsReadOnly = false;
		}
		void OnEditorHidden(object sender, TreeListEditorEventArgs e) {
			OnEditorHiddenCore();
		}
		void OnEditorHidden(object sender, EditorEventArgs e) {
			OnEditorHiddenCore();
		}
		void OnEditorHiddenCore() {
			// Any way the editor closes, by commit, escape or focus loss, restores the navigation
			// and selection held from before the rename.
			DisableRenamePropertiesStateAction.DoIfPostponed();
		}
		void OnCellValueChanging(object sender, TreeListCellValueChangedEventArgs e) {
			OnCellValueChangingCore();
		}
		void OnCellValueChanging(object sender, CellValueChangedEventArgs e) {
			OnCellValueChangingCore();
		}
		void OnCellValueChangingCore() {
			View.ActiveEditor.IsReadOnly = false;
		}
		void OnCellValueChanged(object sender, TreeListCellValueChangedEventArgs e) {
			OnCellValueChangedCore(e.Column.Name);
		}
		void OnCellValueChanged(object sender, CellValueChangedEventArgs e) {
			OnCellValueChangedCore(e.Column.Name);
		}
		void OnCellValueChangedCore(string columnName) {
			var item = SelectedItem as IShellObject;
			var newName = View.ActiveEditor.EditValue as string;
			// Only an edit of the DisplayText column that really changes the text renames the
			// item; typing "Docs" over "Docs" does nothing.
			if (item == null || columnName != editingColumn.Name || Equals(item.DisplayText, newName))
				return;
			DevExpress.Dialogs.Core.Base.Helpers.FileOperationHelper.Instance.RenameItem(item, newName);
		}
		public void Dispose() {
			DisposeDragDrop();
			DisposeContextMenu();
			// Clearing the controller fires OnDialogControllerChanged, which removes every handler
			// added to the controller and its view controller.
			DialogController = null;
		}
	}
}
