/*
 * A TreeView that shows an AccordionControl's items as AccordionItem containers. The owner control
 * holds the real state, and the view copies each item's expanded flag, selection and level onto
 * its container. When a container is expanded or collapsed, the event is written back to the
 * owner. While the view itself sets IsExpanded, expandLocker suppresses that write-back. Requests
 * that need a container that does not exist yet, such as focusing an item or bringing it into
 * view, are queued in ImmediateActionsManager and retried on every LayoutUpdated. Items the owner
 * does not yet recognise wait in dirtyItems until OnHierarchyChanged. Most members dereference
 * Accordion, so SetOwner must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Accordion.Native;
using DevExpress.Xpf.Accordion.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using AccordionSelectionMode = DevExpress.Xpf.Accordion.SelectionMode;

namespace DevExpress.Xpf.Accordion {
	[TemplatePart(Name = PART_ScrollViewer, Type = typeof(ScrollViewer))]
	public class AccordionView : TreeView, IVirtualizingPanelOwner {
		#region static
		const string PART_ScrollViewer = "PART_ScrollViewer";
		static readonly DependencyPropertyKey CurrentViewPropertyKey;
		public static readonly DependencyProperty CurrentViewProperty;
		static readonly DependencyProperty IsTouchProperty;
		internal static readonly DependencyProperty FilterPredicateProperty;
		static readonly DependencyPropertyKey FilterPredicatePropertyKey;
		public static readonly DependencyProperty AccordionProperty;
		static readonly DependencyPropertyKey AccordionPropertyKey;
		public static readonly DependencyProperty IsSingleRootItemViewModeProperty;
		static readonly DependencyPropertyKey IsSingleRootItemViewModePropertyKey;
		/// <summary>
		/// CurrentView is registered as inherited, so any element inside the view returns the view
		/// it belongs to.
		/// </summary>
		public static AccordionView GetCurrentView(DependencyObject obj) { return (AccordionView)obj.GetValue(CurrentViewProperty); }
		static void OnCurrentViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var container = d as AccordionItem;
			if(container != null)
				container.OnCurrentViewChanged();
		}
		internal static void SetCurrentView(DependencyObject obj, AccordionView view) {
			obj.SetValue(CurrentViewPropertyKey, view);
		}
		#endregion
		ScrollViewer scrollViewer;
		/// <summary>
		/// While this is locked, OnSelectedItemChanged swallows selection changes.
		/// BringItemIntoView resets it once it has finished or given up.
		/// </summary>
		internal readonly Locker selectionLocker = new Locker();
		readonly Locker expandLocker = new Locker();
		readonly ImmediateActionsManager ImmediateActionsManager;
		public AccordionControl Accordion {
			get { return (AccordionControl)GetValue(AccordionProperty); }
			private set { SetValue(AccordionPropertyKey, value); }
		}
		public bool IsSingleRootItemViewMode {
			get { return (bool)GetValue(IsSingleRootItemViewModeProperty); }
			private set { SetValue(IsSingleRootItemViewModePropertyKey, value); }
		}
		/// <summary>
		/// These are containers whose items the owner could not recognise at preparation time, kept
		/// as container and item pairs for a later retry.
		/// </summary>
		List<Tuple<AccordionItem, object>> dirtyItems = new List<Tuple<AccordionItem, object>>();
		internal Func<ItemsControl, object, bool> FilterPredicate {
			get { return (Func<ItemsControl, object, bool>)GetValue(FilterPredicateProperty); }
			private set { SetValue(FilterPredicatePropertyKey, value); }
		}
		bool IsTouch {
			get { return (bool)GetValue(IsTouchProperty); }
			set { SetValue(IsTouchProperty, value); }
		}
		static AccordionView() {
			DependencyPropertyRegistrator<AccordionView>.New()
				.RegisterReadOnly(x => x.Accordion, out AccordionPropertyKey, out AccordionProperty, null)
				.RegisterReadOnly(x => x.IsSingleRootItemViewMode, out IsSingleRootItemViewModePropertyKey, out IsSingleRootItemViewModeProperty, false)
				.OverrideMetadata<IEnumerable>(ItemsControl.ItemsSourceProperty, _d => { }, (d, v) => AccordionHelper.CreateCollectionViewWrapper(v))
				.OverrideDefaultStyleKey();
			CurrentViewPropertyKey = DependencyProperty.RegisterAttachedReadOnly("CurrentView", typeof(AccordionView), typeof(AccordionView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnCurrentViewChanged));
			CurrentViewProperty = CurrentViewPropertyKey.DependencyProperty;
			// Each new predicate is pushed into the item views immediately through the change
			// callback.
			FilterPredicatePropertyKey = DependencyProperty.RegisterReadOnly("FilterPredicate", typeof(Func<ItemsControl, object, bool>), typeof(AccordionView), new FrameworkPropertyMetadata(null, (d, e) => AccordionHelper.UpdateFilter((AccordionView)d, ((AccordionView)d).FilterPredicate)));
			FilterPredicateProperty = FilterPredicatePropertyKey.DependencyProperty;
			IsTouchProperty = DependencyProperty.Register("IsTouch", typeof(bool), typeof(AccordionView), new FrameworkPropertyMetadata(false, (d, e) => ((AccordionView)d).UpdateIsTouchEnabled()));
			// Tab passes through the items and on out of the view, and the view itself never takes
			// a tab stop.
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(AccordionView), new FrameworkPropertyMetadata(KeyboardNavigationMode.Continue));
			KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(AccordionView), new FrameworkPropertyMetadata(false));
		}
		public AccordionView() {
			// The view sets CurrentView on itself so that every descendant container inherits a
			// reference back to it.
			SetCurrentView(this, this);
			ImmediateActionsManager = new ImmediateActionsManager(this);
			LayoutUpdated += AccordionView_LayoutUpdated;
			AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(Item_Expanded));
			AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(Item_Collapsed));
			ClearFilter();
			// The touch flag comes from the nearest ancestor AccordionControl's IsTouchEnabled,
			// and falls back to false when there is no such ancestor.
			SetBinding(IsTouchProperty,
				new Binding() {
					Path = new PropertyPath(ThemeManager.IsTouchEnabledProperty),
					FallbackValue = false,
					RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(AccordionControl), 1)
				});
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			if(scrollViewer != null)
				scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
			scrollViewer = (ScrollViewer)GetTemplateChild(PART_ScrollViewer);
			if(scrollViewer != null)
				scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
		}
		void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e) {
			// Scroll events bubbling up from nested scroll viewers are ignored.
			if(e.OriginalSource != scrollViewer)
				return;
			// When the content shrinks while scrolled past the new end, the view scrolls back. For
			// example, with an extent of 500 and a viewport of 200, the limit is 300, so an offset
			// of 320 is moved back to 300.
			var dif = e.ExtentHeight - e.ViewportHeight;
			if(e.ExtentHeightChange < 0 && e.VerticalOffset >= dif)
				scrollViewer.ScrollToVerticalOffset(dif);
		}
		void AccordionView_LayoutUpdated(object sender, EventArgs e) {
			ImmediateActionsManager.ExecuteActions();
		}
		protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e) {
			if(selectionLocker.IsLocked) {
				e.Handled = true;
				return;
			}
			// In None mode the container's selection is undone and the event is not raised.
			if(Accordion.SelectionMode == AccordionSelectionMode.None) {
				AccordionItem container = GetContainerFromItem(SelectedItem);
				if(container != null)
					container.IsSelected = false;
				return;
			}
			base.OnSelectedItemChanged(e);
		}
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is AccordionItem;
		}
		protected override DependencyObject GetContainerForItemOverride() {
			return new AccordionItem();
		}
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			AccordionItem container = (AccordionItem)element;
			// Container state is synced from the owner before the base TreeView prepares the
			// container.
			UpdateContainer(container, item);
			base.PrepareContainerForItemOverride(element, item);
		}
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			base.ClearContainerForItemOverride(element, item);
			AccordionItem container = (AccordionItem)element;
			container.ClearContainer(item);
		}
		internal bool CanChangeContainerExpanded(AccordionItem container) {
			// Design mode always allows the change, even for a null container.
			if(POCOViewModelExtensions.IsInDesignMode(container))
				return true;
			if(container == null)
				return false;
			object item = container.GetItemFromContainer();
			// The owner is asked about the opposite of the current state, which is the state the
			// toggle would produce.
			return Accordion.CanSetIsExpanded(item, !container.IsExpanded);
		}
		void Item_Expanded(object sender, RoutedEventArgs e) {
			OnItemIsExpandedChanged((AccordionItem)e.OriginalSource, true);
		}
		void Item_Collapsed(object sender, RoutedEventArgs e) {
			OnItemIsExpandedChanged((AccordionItem)e.OriginalSource, false);
		}
		void OnItemIsExpandedChanged(AccordionItem container, bool isExpanded) {
			object item = container.GetItemFromContainer();
			if(!Accordion.IsValidItem(item)) return;
			expandLocker.DoIfNotLocked(() => {
				var owner = ItemsControl.ItemsControlFromItemContainer(container);
				// While a virtualizing parent is still generating containers, a collapse event is
				// treated as a side effect of generation. The container is reset to the owner's
				// value, and the data is left unchanged.
				bool isVirtualizing = owner != null && System.Windows.Controls.VirtualizingPanel.GetIsVirtualizing(owner) && owner.ItemContainerGenerator.Status == GeneratorStatus.GeneratingContainers;
				if(isVirtualizing && !container.IsExpanded) {
					container.SetCurrentValue(TreeViewItem.IsExpandedProperty, Accordion.GetIsExpanded(item));
					return;
				}
				Accordion.SetIsExpanded(item, isExpanded);
			});
			// After an expand, the newly generated container of the owner's selected item may not
			// be in sync yet. It is updated only in single selection mode and only when every
			// ancestor of that item is expanded.
			bool canUpdateSelectedItemContainer = isExpanded && Accordion.IsSingleItemSelection() && SelectedItem != Accordion.SelectedItem && Accordion.IsValidItem(Accordion.SelectedItem);
			if(canUpdateSelectedItemContainer) {
				var ancestors = Accordion.GetAncestors(Accordion.SelectedItem, false);
				if(ancestors.All(x => Accordion.GetIsExpanded(x)))
					UpdateContainer(Accordion.SelectedItem);
			}
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			bool moveFocusUp = e.Key == Key.Tab && IsKeyboardFocusWithin && ModifierKeysHelper.IsShiftPressed(ModifierKeysHelper.GetKeyboardModifiers());
			// When the owner has navigation mode None, Shift+Tab moves focus out of the owner. The
			// base TreeView never receives Shift+Tab.
			if(moveFocusUp && Accordion.GetNavigationMode() == KeyboardNavigationMode.None && IsKeyboardFocusWithin)
				e.Handled |= Accordion.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			if(!moveFocusUp)
				base.OnKeyDown(e);
		}
		internal void OnHierarchyChanged() {
			// The list is copied because UpdateContainer adds items that are still unrecognised
			// back into dirtyItems.
			foreach(var entry in dirtyItems.ToArray()) {
				dirtyItems.Remove(entry);
				UpdateContainer(entry.Item1, entry.Item2);
			}
		}
		DevExpress.Xpf.Accordion.Native.AccordionVirtualizingPanel IVirtualizingPanelOwner.VirtualizingPanel { get; set; }
		internal AccordionVirtualizingPanel VirtualizingPanel { get { return ((IVirtualizingPanelOwner)this).VirtualizingPanel; } }
		internal void EnqueueAction(IAction action) {
			ImmediateActionsManager.EnqueueAction(action);
		}
		internal void SetOwner(AccordionControl accordion) {
			Accordion = accordion;
		}
		internal void SetIsSingleRootItemViewMode(bool isSingleRootItemViewMode) {
			IsSingleRootItemViewMode = isSingleRootItemViewMode;
		}
		internal void SetFilter(Predicate<object> filterPredicate) {
			// A caller's predicate is always combined with the cycling filter, never used on its
			// own.
			FilterPredicate = (owner, item) => AccordionHelper.CyclingFilter(owner, item) && filterPredicate(item);
		}
		internal void ClearFilter() {
			FilterPredicate = new Func<ItemsControl, object, bool>(AccordionHelper.CyclingFilter);
		}
		internal bool AllowFiltering() {
			// Filtering applies only in Accordion view mode, or when no owner is set yet.
			return Accordion == null || Accordion.ActualViewMode == AccordionViewMode.Accordion;
		}
		/// <summary>
		/// An item that is its own container is searched recursively. For a data item, the
		/// generated container's ItemsSource is cleared.
		/// </summary>
		internal void ClearContainerChildren(object item) {
			if(item is AccordionItem)
				foreach(var i in ((AccordionItem)item).Items)
					ClearContainerChildren(i);
			else {
				AccordionItem container = GetContainerFromItem(item);
				if(container != null)
					container.ClearValue(ItemsControl.ItemsSourceProperty);
			}
		}
		internal void UpdateContainer(object item) {
			AccordionItem container = GetContainerFromItem(item);
			if(container != null) {
				UpdateContainer(container, item);
			}
		}
		internal void UpdateContainerHighlighting(object item) {
			AccordionItem container = GetContainerFromItem(item);
			if(container != null) {
				container.UpdateHighlighting();
			}
		}
		internal void UpdateContainer(AccordionItem container, object item) {
			// Unrecognised items are deferred instead of being synced with invalid data.
			if(!Accordion.IsValidItem(item)) {
				dirtyItems.Add(new Tuple<AccordionItem, object>(container, item));
				return;
			}
			UpdateContainerChildren(container, item);
			// The lock stops the Expanded or Collapsed event raised by this change from being
			// written back to the owner.
			expandLocker.DoLockedAction(() => container.SetCurrentValue(TreeViewItem.IsExpandedProperty, Accordion.GetIsExpanded(item)));
			container.IsSelected = Accordion.GetIsSelected(item);
			container.SetItemLevel(Accordion.GetItemLevel(item));
		}
		internal void FocusItem(object item) {
			// Any pending focus request is cancelled, so only the latest target is focused.
			ImmediateActionsManager.FindActionOfType(typeof(FocusItemAction)).Do(x => ((FocusItemAction)x).Cancel());
			AccordionItem container = GetContainerFromItem(item);
			if(container != null && container.IsVisible) {
				container.Focus();
				return;
			}
			ImmediateActionsManager.EnqueueAction(new FocusItemAction(Accordion, item));
		}
		internal AccordionItem GetSelectedContainer() {
			return Accordion.SelectedItem.With(x => GetContainerFromItem(x));
		}
		internal bool CanSelectContainer(AccordionItem container) {
			if(container == null)
				return false;
			object item = container.GetItemFromContainer();
			// A container with no linked item (UnsetValue) can always be selected.
			return item == DependencyProperty.UnsetValue || Accordion.CanSelectItem(item);
		}
		void UpdateContainerChildren(AccordionItem container, object item) {
			if(container != null && AccordionHelper.IsChildrenGeneratorMode(Accordion)) {
				IEnumerable customChildren = null;
				if(AccordionHelper.TryGetCustomChildren(Accordion, item, out customChildren)) {
					var collectionView = container.ItemsSource as ICollectionView;
					// ItemsSource is reassigned only when the source has changed, so an existing
					// view over the same children is kept.
					if(collectionView == null || collectionView.SourceCollection != customChildren)
						container.ItemsSource = customChildren;
				}
			}
		}
		/// <summary>
		/// The lookup starts at the root generator and descends through each ancestor's generator.
		/// It returns null as soon as any level has no generated container.
		/// </summary>
		AccordionItem GetContainerFromItem(object item) {
			if(!Accordion.IsValidItem(item)) return null;
			var ancestors = Accordion.GetAncestors(item, false);
			var generator = ItemContainerGenerator;
			foreach(var ancestor in ancestors) {
				var ancestorAccordionItem = (AccordionItem)generator.ContainerFromItem(ancestor);
				if(ancestorAccordionItem == null)
					return null;
				generator = ancestorAccordionItem.ItemContainerGenerator;
			}
			return (AccordionItem)generator.ContainerFromItem(item);
		}
		internal AccordionItem GetActualContainer(object item) {
			AccordionItem container = item as AccordionItem ?? GetContainerFromItem(item);
			return container;
		}
		void UpdateIsTouchEnabled() {
			// IsTouch is pushed into ThemeManager by invoking its non-public static
			// SetIsTouchEnabled through reflection.
			typeof(ThemeManager).GetMethod("SetIsTouchEnabled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { this, IsTouch });
		}
		internal void BringItemIntoView(object item) {
			ImmediateActionsManager.FindActionOfType(typeof(BringItemIntoViewAction)).Do(x => ((BringItemIntoViewAction)x).Cancel());
			if(!Accordion.IsValidItem(item)) {
				// For an unrecognised item, the selection lock is released and nothing is
				// scrolled.
				selectionLocker.Reset();
				return;
			}
			// Every ancestor is expanded first, so that containers can be generated along the
			// path.
			foreach(var ancestor in Accordion.GetAncestors(item, false)) {
				Accordion.SetIsExpanded(ancestor, true);
			}
			// With a virtualizing panel, containers may not exist yet, so the path is walked level
			// by level.
			if(VirtualizingPanel != null) {
				var ancestors = Accordion.GetAncestors(item, true);
				BringVirtualItemIntoView(ancestors.ToArray());
				return;
			}
			AccordionItem container = GetContainerFromItem(item);
			if(container != null) {
				container.BringIntoView();
				selectionLocker.Reset();
				return;
			}
			// The item's container has not been generated yet, so the request is retried after the
			// next layout pass.
			ImmediateActionsManager.EnqueueAction(new BringItemIntoViewAction(Accordion, item));
		}
		/// <summary>
		/// The method walks the branch from root to target. At each level it finds the ancestor's
		/// index. If that container is missing, not fully generated, or is the target itself, the
		/// panel scrolls to the index so the container gets generated. When the panel does not
		/// exist yet, the remaining branch is re-queued. The walk stops when an ancestor is not
		/// among the current Items. For example, with a branch [A, B, C] where A's children are
		/// generated, the walk descends into A, then scrolls A's panel to B's index.
		/// </summary>
		void BringVirtualItemIntoView(object[] branch) {
			var target = branch.Last();
			var container = (ItemsControl)this;
			Queue<object> ancestorsQueue = new Queue<object>(branch);
			while(ancestorsQueue.Any()) {
				var ancestor = ancestorsQueue.Peek();
				var index = container.Items.IndexOf(ancestor);
				if(index < 0) break;
				var ancestorContainer = (ItemsControl)container.ItemContainerGenerator.ContainerFromIndex(index);
				if(ancestorContainer == null || ancestorContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated || ancestor == target) {
					var panel = ((IVirtualizingPanelOwner)container).VirtualizingPanel;
					if(panel == null) {
						ImmediateActionsManager.EnqueueAction(() => BringVirtualItemIntoView(ancestorsQueue.ToArray()));
						return;
					}
					panel.BringIndexIntoView(index);
					container = (ItemsControl)container.ItemContainerGenerator.ContainerFromIndex(index);
				} else {
					container = ancestorContainer;
				}
				ancestorsQueue.Dequeue();
			}
		}
	}
}
