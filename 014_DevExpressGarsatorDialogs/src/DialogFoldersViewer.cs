/*
 * Shows the shell folder tree of a file dialog as a one-column tree list and keeps it in step with
 * the dialog controller's navigation. Setting the controller subscribes to its events, rebuilds
 * the drag-drop and context-menu helpers that need its window handle, and builds the root nodes
 * from its shell model. When nodes are built, the path to the current folder is expanded
 * synchronously. Later user expansions load child folders asynchronously and hand the result back
 * to the dispatcher. Clicks set the controller's current folder, and rename runs as an in-place
 * edit that is switched on only while the editor is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Data.TreeList;
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.Base;
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.DragDrop;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Dialogs.Core.Navigation;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Dialogs.ContextMenu;
using DevExpress.Xpf.Dialogs.Converters;
using DevExpress.Xpf.Dialogs.Helpers;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Dialogs {
	/// <summary>
	/// Nodes are expected to be DialogFoldersViewerNode instances; the control also serves as the
	/// ICommandsProvider for the context menus it opens.
	/// </summary>
	class DialogFoldersViewer : TreeListControl, ICommandsProvider {
		public static readonly DependencyProperty DialogControllerProperty;
		public static readonly DependencyProperty FiltersProperty;
		/// <summary>
		/// Holds the continuation from the latest InitializeSubNodesAsync call; each new call
		/// replaces it.
		/// </summary>
		Task fillNodesTask;
		DragDropHelperBase dragDropHelper;
		ContextMenuProvider contextMenuProvider;

		/// <summary>
		/// Both property callbacks receive the old value, so the controller callback can detach
		/// handlers from the controller being replaced.
		/// </summary>
		static DialogFoldersViewer() {
			DependencyPropertyRegistrator<DialogFoldersViewer>.New()
				.Register(x => x.DialogController, out DialogControllerProperty, (DialogControllerBase)null,
					(DialogFoldersViewer o, DependencyPropertyChangedEventArgs e) => o.OnDialogControllerChanged((DialogControllerBase)e.OldValue))
				.Register(x => x.Filters, out FiltersProperty, (IEnumerable<IFilterInfo>)null,
					(DialogFoldersViewer o, DependencyPropertyChangedEventArgs e) => o.OnFiltersChanged((IEnumerable<IFilterInfo>)e.OldValue));
		}
		public DialogControllerBase DialogController {
			get { return (DialogControllerBase)GetValue(DialogControllerProperty); }
			set { SetValue(DialogControllerProperty, value); }
		}
		public IEnumerable<IFilterInfo> Filters {
			get { return (IEnumerable<IFilterInfo>)GetValue(FiltersProperty); }
			set { SetValue(FiltersProperty, value); }
		}
		/// <summary>
		/// Null while no controller is set; callers guard with Do or With, or check for null.
		/// </summary>
		TreeViewModel ShellModel {
			get { return DialogController.With(x => x.ShellModel); }
		}
		DialogTreeListView DialogFoldersViewerView {
			get { return View as DialogTreeListView; }
		}
		/// <summary>
		/// Keeps the info of a folder created from the folder browser until the focused node
		/// reports that its children changed.
		/// </summary>
		DialogPostponedAction<NewFolderInfo> NewFolderCreatedAction { get; set; }

		/// <summary>
		/// Columns belong to the control, but view settings and rename handlers are applied in
		/// ApplyNewView, so a replaced view gets them too.
		/// </summary>
		public DialogFoldersViewer() {
			InitializeProperties();
			InitializeColumns();
			NewFolderCreatedAction = new DialogPostponedAction<NewFolderInfo>(OnNewFolderCreated);
		}
		protected override DataViewBase CreateDefaultView() {
			return new DialogTreeListView();
		}
		protected override void ApplyNewView() {
			base.ApplyNewView();
			InitializeViewProperties();
			InitializeRename();
		}
		void InitializeProperties() {
			DesignTimeShowSampleData = false;
			ScrollBarExtensions.SetAllowMouseScrolling(this, true);
			ScrollBarExtensions.SetAllowShiftKeyMode(this, true);
			SelectionMode = MultiSelectMode.None;
		}
		void InitializeColumns() {
			Columns.Add(new TreeListColumn { FieldName = "DisplayText", VisibleIndex = 0 });
		}
		void InitializeViewProperties() {
			View.AllowEditing = false;
			View.AllowScrollingOnDrag = true;
			View.AllowTreeIndentScrolling = true;
			// Children are filled only by UpdateNode and OriginExpandCore, not by the view on
			// expand.
			View.FetchSublevelChildrenOnExpand = false;
			View.NavigationStyle = GridViewNavigationStyle.Row;
			View.ShowColumnHeaders = false;
			View.ShowIndicator = false;
			View.ShowHorizontalLines = false;
			View.ShowNodeImages = true;
			View.ShowVerticalLines = false;
			View.TreeColumnFieldName = "DisplayText";
			View.TreeLineStyle = TreeListLineStyle.None;
			View.VerticalScrollbarVisibility = ScrollBarVisibility.Auto;
		}
		void OnFiltersChanged(IEnumerable<IFilterInfo> oldValue) {
			InitializeNodes();
		}
		/// <summary>
		/// Handlers move from the old controller to the new one, then the handle-bound helpers are
		/// rebuilt; nodes are rebuilt only when a shell model exists.
		/// </summary>
		void OnDialogControllerChanged(DialogControllerBase oldValue) {
			oldValue.Do(x => UnsubscribeDialogControllerEvents(x));
			DialogController.Do(x => {
				SubscribeDialogControllerEvents(x);
				UndateComponentsViaHandle();
			});
			ShellModel.Do(model => UpdateNodes());
		}
		void SubscribeDialogControllerEvents(DialogControllerBase dialogController) {
			dialogController.Do(x => {
				x.HandleChanged += OnHandleChanged;
				x.MakeNewFolderRequested += OnMakeNewFolderRequested;
				x.DialogClosing += OnDialogClosing;
			});
		}
		void UnsubscribeDialogControllerEvents(DialogControllerBase dialogController) {
			dialogController.Do(x => {
				x.HandleChanged -= OnHandleChanged;
				x.MakeNewFolderRequested -= OnMakeNewFolderRequested;
				x.DialogClosing -= OnDialogClosing;
			});
		}
		void OnHandleChanged(object sender, EventArgs e) {
			UndateComponentsViaHandle();
		}
		/// <summary>
		/// The old helpers are disposed before new ones are made, because both are bound to the
		/// controller's current Handle.
		/// </summary>
		void UndateComponentsViaHandle() {
			DisposeDragDrop();
			DisposeContextMenu();
			InitializeDragDrop();
			InitializeContextMenu();
		}
		/// <summary>
		/// Disposes the shell folders held by the current nodes before clearing them; a Filters
		/// change calls InitializeNodes directly, without that disposal.
		/// </summary>
		void UpdateNodes() {
			DisposeShellFolders();
			InitializeNodes();
		}
		void InitializeNodes() {
			// Detached so the programmatic expansion in OriginExpand does not also start the
			// asynchronous load in UpdateNode; reattached once the tree is built.
			View.NodeExpanded -= OnTreeNodeExpanded;
			View.Nodes.Clear();
			ShellModel.With(x => x.RootFolders).ForEach(x => View.Nodes.Add(PlatformHelper.CreateFolderViewerNode(this, x)));
			OriginExpand();
			View.NodeExpanded += OnTreeNodeExpanded;
		}
		void OriginExpand() {
			if(ShellModel == null)
				return;
			// The pidl list is freed from index 0 on every path, whether or not expansion ran.
			List<IntPtr> pidls = GetPidls();
			// Expansion runs only when the first entry is non-zero, that is, when the current path
			// resolved against a root folder.
			if(pidls != null && pidls.Any() && pidls[0] != IntPtr.Zero) {
				OriginExpandCore(pidls);
				CurrentItem = ShellModel.NavigationController.CurrentFolder;
			}
			NavigationHelper.FreePidls(pidls, 0);
		}
		/// <summary>
		/// Queries pidl paths from the current location up to a root folder's absolute pidl,
		/// retrying while the result is empty or starts with zero. The list is reversed in place,
		/// so index 0 is the entry OriginExpandCore matches against the top-level nodes. With no
		/// root folders the list stays empty.
		/// </summary>
		List<IntPtr> GetPidls() {
			List<IntPtr> pidls = new List<IntPtr>();
			int index = 0;
			IShellObjectFolder folder = ShellModel.RootFolders.ElementAtOrDefault(index);
			while((pidls.Count < 1 || pidls[0] == IntPtr.Zero) && folder != null) {
				pidls = NavigationHelper.GetFullAbsolutePidlPaths(ShellModel.NavigationController.QueryCurrentPath(), folder.AbsolutePidl);
				folder = ShellModel.RootFolders.ElementAtOrDefault(index);
				index++;
			}
			pidls.Do(x => x.Reverse());
			return pidls;
		}
		/// <summary>
		/// Walks one level per pidl: finds the matching node, expands it, blocks until its child
		/// calculation task ends, then fills its children so the next pidl can be matched. It stops
		/// at the first pidl with no matching node, and it blocks the calling thread while waiting.
		/// </summary>
		void OriginExpandCore(List<IntPtr> pidls) {
			TreeListNodeCollection nodes = View.Nodes;
			for(int i = 0; i < pidls.Count; i++) {
				DialogFoldersViewerNode node = nodes.Cast<DialogFoldersViewerNode>().FirstOrDefault(x => NativeMethods.Shell.ILIsEqual(x.Folder.AbsolutePidl, pidls[i]));
				if(node == null)
					break;
				node.IsExpanded = true;
				node.CurrentItemsInfo.GetCollectionLinkCalculationInfo().CalculationTask.Wait();
				InitializeNode(node);
				nodes = node.Nodes;
			}
		}
		void OnTreeNodeExpanded(object sender, TreeListNodeEventArgs e) {
			UpdateNode((DialogFoldersViewerNode)e.Node);
		}
		/// <summary>
		/// Only the first expansion of a node that has subfolders starts a load; the expand button
		/// is refreshed on every expansion.
		/// </summary>
		void UpdateNode(DialogFoldersViewerNode node) {
			if(!node.SubFoldersInitialized && node.Folder.HasSubFolders)
				InitializeSubNodesAsync(node, () => InitializeSubNodesCallback(node));
			node.UpdateExpandButtonVisibility();
		}
		/// <summary>
		/// The callback runs after the node's child calculation task and is marshalled to the
		/// dispatcher. If CurrentItemsInfo is null, no task is made and the callback never runs.
		/// </summary>
		void InitializeSubNodesAsync(DialogFoldersViewerNode parent, Action subNodesInitializedCallback) {
			fillNodesTask = parent.CurrentItemsInfo.With(x => x.GetCollectionLinkCalculationInfo().CalculationTask.ContinueWith(
				_ => ExecuteActionSynchronously(subNodesInitializedCallback)
			));
		}
		/// <summary>
		/// After the children are added, the single column is refitted to the new content.
		/// </summary>
		void InitializeSubNodesCallback(DialogFoldersViewerNode node) {
			InitializeNode(node);
			View.BestFitColumns();
		}
		/// <summary>
		/// Wraps the node fill in a data update, so the children added under the current Filters
		/// are applied as one batch.
		/// </summary>
		void InitializeNode(DialogFoldersViewerNode node) {
			BeginDataUpdate();
			node.InitializeNodes(Filters);
			EndDataUpdate();
		}
		/// <summary>
		/// Invoke at Send priority blocks the calling thread until the action has finished on the
		/// dispatcher thread.
		/// </summary>
		void ExecuteActionSynchronously(Action action) {
			Dispatcher.Invoke(action, DispatcherPriority.Send);
		}
		/// <summary>
		/// Only requests whose rename context is the folder browser are postponed here; other
		/// contexts are ignored.
		/// </summary>
		void OnMakeNewFolderRequested(object sender, MakeNewFolderRequestEventArgs e) {
			if(e.RenameContext == NewFolderRenameContext.FolderBrowser)
				NewFolderCreatedAction.Postpone(e.FolderInfo);
		}
		/// <summary>
		/// Called by nodes; the postponed new-folder action runs only when the reporting node is
		/// the focused one.
		/// </summary>
		internal void NotifyNodesCollectionChanged(DialogFoldersViewerNode node, NotifyCollectionChangedAction action) {
			if(Equals(node, View.FocusedNode)) {
				NewFolderCreatedAction.DoIfPostponed();
			}
		}
		/// <summary>
		/// Treats the focused node as the parent of the new folder. If its children are not loaded
		/// yet, it loads them and then renames; otherwise it renames at once.
		/// </summary>
		void OnNewFolderCreated(NewFolderInfo folderInfo) {
			DialogFoldersViewerNode folderNode = (DialogFoldersViewerNode)View.FocusedNode;
			if(!folderNode.SubFoldersInitialized) {
				InitializeSubNodesAsync(folderNode, () => {
					InitializeNode(folderNode);
					RenameNewFolder(folderInfo);
				});
			}
			else {
				RenameNewFolder(folderInfo);
			}
			folderNode.UpdateExpandButtonVisibility();
		}
		void RenameNewFolder(NewFolderInfo folderInfo) {
			DialogFoldersViewerNode node = GetNewFolderFromSource(folderInfo);
			if(node == null)
				return;

			Focus();
			View.FocusedNode = node;
			UpdateLayout();

			ProcessRename();
		}
		/// <summary>
		/// Matches a child of the focused node whose FullText equals the new folder's name; returns
		/// null when there is no match.
		/// </summary>
		DialogFoldersViewerNode GetNewFolderFromSource(NewFolderInfo folderInfo) {
			return View.FocusedNode.Nodes.Cast<DialogFoldersViewerNode>().FirstOrDefault(node => Equals(node.Folder.FullText, folderInfo.Name));
		}

		public void DisposeShellFolders() {
			View.Nodes.ForEach(x => DisposeNodeFolders(x));
		}
		/// <summary>
		/// Post-order: descendants are disposed before their parent node.
		/// </summary>
		void DisposeNodeFolders(TreeListNode node) {
			node.Nodes.ForEach(x => DisposeNodeFolders(x));
			(node as DialogFoldersViewerNode).Do(x => x.Dispose());
		}
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			// A release over empty space or a non-folder row does nothing; otherwise the folder
			// becomes the controller's current folder.
			IShellObjectFolder folder = GetShellObjectFromScreenPoint(this.PointToScreen(e.GetPosition(this)));
			if(folder == null)
				return;
			ShellModel.Do(x => x.NavigationController.CurrentFolder = folder);
		}
		void InitializeDragDrop() {
			AllowDrop = true;
			dragDropHelper = new ShellDragDropHelper(this, CreateTargetInfo);
		}
		void DisposeDragDrop() {
			dragDropHelper.Do(x => x.Dispose());
		}
		/// <summary>
		/// Built at drag time from the screen point, so the target is the folder under the cursor
		/// at that moment, or null.
		/// </summary>
		ShellDragDropTargetInfo CreateTargetInfo(Point p) {
			return new ShellDragDropTargetInfo(DialogController.Handle, GetShellObjectFromScreenPoint(p), KeyboardAndMouseHelper.GetNativeMousePosition());
		}
		/// <summary>
		/// Converts the screen point back to control coordinates for hit testing; returns null when
		/// the hit row is not a folder node.
		/// </summary>
		DialogFoldersViewerNode GetNodeFromScreenPoint(Point point) {
			TreeListViewHitInfo hitInfo = View.CalcHitInfo(PointFromScreen(point));
			DialogFoldersViewerNode node = View.GetNodeByRowHandle(hitInfo.RowHandle) as DialogFoldersViewerNode;
			return node;
		}
		IShellObjectFolder GetShellObjectFromScreenPoint(Point point) {
			return GetNodeFromScreenPoint(point).With(x => x.Folder);
		}
		void InitializeContextMenu() {
			contextMenuProvider = new ContextMenuProvider(DialogController.Handle, this);
		}
		protected override void OnMouseRightButtonUp(MouseButtonEventArgs e) {
			base.OnMouseRightButtonUp(e);
			IShellObjectFolder folder = GetShellObjectFromScreenPoint(this.PointToScreen(e.GetPosition(this)));
			if(folder == null)
				return;
			// The menu is built for the clicked folder alone; this control is reached for its
			// custom items and commands through contextMenuProvider.
			ContextMenuManager.Default.ShowContextMenu(new IShellObject[] { folder }, null, folder.FullPath, contextMenuProvider);
		}
		/// <summary>
		/// Handles rename and expand/collapse commands and returns false for any other command.
		/// </summary>
		bool ICommandsProvider.ProcessCommand(ContextMenuCommandEventArgs args) {
			if(ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.RenameCommand)) {
				ProcessRename();
				return true;
			}
			if(ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.ExpandCollapseCommandName)) {
				View.FocusedNode.Do(x => x.IsExpanded = !x.IsExpanded);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Adds one expand/collapse item whose text follows the focused node's state; returns null
		/// when no folder node is focused.
		/// </summary>
		IEnumerable<QueryMenuItemInfo> ICommandsProvider.QueryCustomItems(object context) {
			IShellObjectFolder folder = (View.FocusedNode as DialogFoldersViewerNode).With(x => x.Folder);
			if(folder != null)
				return new[] { new QueryMenuItemInfo(GetContextMenuCustomText(), 0, true, folder.HasSubFolders, ContextMenuCommandNames.ExpandCollapseCommandName) };
			return null;
		}
		string GetContextMenuCustomText() {
			DialogsStringId stringId = (View.FocusedNode.IsExpanded) ? DialogsStringId.CollapseMenuItem : DialogsStringId.ExpandMenuItem;
			return DialogsLocalizer.GetString(stringId);
		}
		IEnumerable<RemovedMenuItemInfo> ICommandsProvider.QueryRemovedIndexes(IEnumerable<RemovedMenuItemInfo> menuItems, object context) {
			return null;
		}
		void DisposeContextMenu() {
			contextMenuProvider.Do(x => x.Dispose());
		}
		protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
			base.OnMouseDoubleClick(e);
			GetNodeFromScreenPoint(this.PointToScreen(e.GetPosition(this))).Do(x => x.IsExpanded = !x.IsExpanded);
		}
		/// <summary>
		/// F2 starts a rename without marking the key handled; Enter toggles expansion and is
		/// marked handled.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.Key == Key.F2)
				ProcessRename();
			if(e.Key == Key.Return) {
				View.FocusedNode.Do(x => x.IsExpanded = !x.IsExpanded);
				e.Handled = true;
			}
		}
		protected override void OnLoaded(object sender, RoutedEventArgs e) {
			base.OnLoaded(sender, e);
			View.BestFitColumns();
			DialogFoldersViewerView.MakeFocusedNodeVisible();
		}
		/// <summary>
		/// Closing the editor raises HiddenEditor, which also turns rename mode off.
		/// </summary>
		void OnDialogClosing(object sender, DialogClosingEventArgs e) {
			CancelRename();
		}
		void InitializeRename() {
			View.HiddenEditor += OnEditorHidden;
			View.CellValueChanged += OnCellValueChanged;
		}
		/// <summary>
		/// Rename mode is entered only for a focused folder that allows renaming. It enables
		/// editing and cell navigation, then opens the editor; OnEditorHidden reverses this.
		/// </summary>
		void ProcessRename() {
			DialogFoldersViewerNode node = View.FocusedNode as DialogFoldersViewerNode;
			if(node == null || !node.Folder.CanRename)
				return;
			EnableRename();
			Rename();
		}
		void EnableRename() {
			View.AllowEditing = true;
			View.ShowFocusedRectangle = true;
			UpdateNavigationStyle(GridViewNavigationStyle.Cell);
			DialogFoldersViewerView.MakeFocusedNodeVisible();
		}
		void Rename() {
			View.ShowEditor(true);
		}
		void CancelRename() {
			View.CloseEditor();
		}
		void DisableRename() {
			View.AllowEditing = false;
			View.ShowFocusedRectangle = false;
			UpdateNavigationStyle(GridViewNavigationStyle.Row);
		}
		/// <summary>
		/// Keeps the focused node across the navigation style change, so the same row stays
		/// focused.
		/// </summary>
		void UpdateNavigationStyle(GridViewNavigationStyle style) {
			TreeListNode focusedNode = View.FocusedNode;
			View.NavigationStyle = style;
			View.FocusedNode = focusedNode;
		}
		void OnEditorHidden(object sender, TreeListEditorEventArgs e) {
			DisableRename();
		}
		/// <summary>
		/// Reads the new text from the active editor and skips the rename when it equals the
		/// current DisplayText or the node is not a folder node.
		/// </summary>
		void OnCellValueChanged(object sender, TreeListCellValueChangedEventArgs e) {
			DialogFoldersViewerNode node = e.Node as DialogFoldersViewerNode;
			string value = View.ActiveEditor.EditValue as string;
			if(node == null || Equals(node.Folder.DisplayText, value))
				return;
			FileOperationHelper.Instance.RenameItem(node.Folder, value);
		}
		/// <summary>
		/// Clearing DialogController runs OnDialogControllerChanged, which detaches handlers from
		/// the old controller; with no shell model left, nodes are not rebuilt.
		/// </summary>
		public void Dispose() {
			DisposeDragDrop();
			DisposeContextMenu();
			DialogController = null;
		}
	}
}
