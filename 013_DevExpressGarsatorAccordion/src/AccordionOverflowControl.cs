/*
 * Runs the overflow area under an accordion: a panel showing a limited number of items, a splitter
 * that resizes that panel, and a toggle button that opens a popup menu of the collapsed items. The
 * visible-item limit (ActualMaxVisibleItems) is recomputed through AccordionHelper whenever the
 * accordion's height, expansion, compact mode, item lengths or the limit itself change. A drag
 * first snapshots the panel height and a height cap, then resizes the panel on each delta, and on
 * completion turns the final height into a stored item count. Later limit calculations use that
 * count. The template parts must be fetched by OnApplyTemplate before any drag or popup handler
 * can run, because those handlers use the stored parts directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Accordion.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.Xpf.Accordion
{
	/// <summary>
	/// The template is expected to supply the popup menu, the toggle button and the splitter, since
	/// UpdateTemplateParts casts them and attaches handlers without checking for null.
	/// </summary>
	[TemplatePart(Name = PART_PopupMenuButton, Type = typeof(ToggleButton))]
	[TemplatePart(Name = PART_PopupMenu, Type = typeof(PopupMenu))]
	[TemplatePart(Name = PART_OverflowPanel, Type = typeof(DockPanel))]
	[TemplatePart(Name = PART_Splitter, Type = typeof(AccordionSplitter))]
	public class AccordionOverflowControl : Control
	{
		#region Dependency Properties

		/// <summary>
		/// These three private properties mirror the current view's accordion through the bindings
		/// set in the constructor, so that changes to the accordion's state reach the change
		/// callbacks in this control.
		/// </summary>
		static readonly DependencyProperty IsAccordionExpandedProperty;
		static readonly DependencyProperty AccordionCompactNavigationProperty;
		static readonly DependencyProperty AccordionActualHeightProperty;

		public static readonly DependencyProperty BarItemNameProperty;
		public static readonly DependencyProperty MenuItemsSourceProperty;
		static readonly DependencyPropertyKey MenuItemsSourcePropertyKey;
		public static readonly DependencyProperty IsSplitterDraggingProperty;
		static readonly DependencyPropertyKey IsSplitterDraggingPropertyKey;
		public static readonly DependencyProperty ActualMaxVisibleItemsProperty;
		static readonly DependencyPropertyKey ActualMaxVisibleItemsPropertyKey;
		public static readonly DependencyProperty ItemsSourceProperty;
		public static readonly DependencyProperty SelectedItemProperty;
		public static readonly DependencyProperty MaxVisibleItemsProperty;
		public static readonly DependencyProperty CollapsedItemsSourceProperty;
		public static readonly DependencyProperty OverflowItemActualLengthProperty;
		public static readonly DependencyProperty OverflowItemMarginProperty;
		public static readonly DependencyProperty OverflowBackgroundPaddingProperty;
		public static readonly DependencyProperty OverflowItemMinLengthProperty;

		#endregion

		#region Constants

		const string PART_PopupMenuButton = "PART_PopupMenuButton";
		const string PART_PopupMenu = "PART_PopupMenu";
		const string PART_OverflowPanel = "PART_OverflowPanel";
		const string PART_Splitter = "PART_Splitter";

		#endregion

		PopupMenu popupMenu;
		ToggleButton popupMenuButton;
		DockPanel overflowPanel;
		AccordionSplitter splitter;
		/// <summary>
		/// Panel height at the last snapped step of a discrete drag. It is set when a drag starts,
		/// advanced on each accepted step and reset to 0 by ResetLayout.
		/// </summary>
		double draggingReferenceHeight;
		/// <summary>
		/// Upper bound for discrete resizing, computed once per drag in OnDragStarted.
		/// </summary>
		double maxPanelHeight;
		/// <summary>
		/// Item count chosen by the last completed drag; null means dragging imposes no limit. It
		/// is passed to AccordionHelper unless useInteractiveItems is false.
		/// </summary>
		int? interactiveVisibleItems;

		static AccordionOverflowControl() {
			DependencyPropertyRegistrator<AccordionOverflowControl>.New()
				.RegisterAttached(x => GetBarItemName(x), out BarItemNameProperty, string.Empty, (d, e) => OnBarItemNameChanged(d, e))
				.RegisterReadOnly(x => x.MenuItemsSource, out MenuItemsSourcePropertyKey, out MenuItemsSourceProperty, default(IList<AccordionItem>))
				.RegisterReadOnly(x => x.IsSplitterDragging, out IsSplitterDraggingPropertyKey, out IsSplitterDraggingProperty, false).RegisterReadOnly(x => x.ActualMaxVisibleItems, out ActualMaxVisibleItemsPropertyKey, out ActualMaxVisibleItemsProperty, int.MaxValue)
				.Register(x => x.ItemsSource, out ItemsSourceProperty, default(IList<AccordionItem>), (d, e) => d.OnItemsSourceChanged())
				.Register(x => x.SelectedItem, out SelectedItemProperty, default(AccordionItem), (d, e) => d.OnSelectedItemChanged())
				.Register(x => x.MaxVisibleItems, out MaxVisibleItemsProperty, int.MaxValue, (d, e) => d.UpdateActualMaxVisibleItems())
				.Register(x => x.CollapsedItemsSource, out CollapsedItemsSourceProperty, default(IList<AccordionItem>), (d, e) => d.OnCollapsedItemsSourceChanged())
				.Register(x => x.OverflowItemActualLength, out OverflowItemActualLengthProperty, 0d)
				.Register(x => x.OverflowItemMargin, out OverflowItemMarginProperty, new Thickness(), (d, e) => d.UpdatePaddings())
				.Register(x => x.OverflowBackgroundPadding, out OverflowBackgroundPaddingProperty, new Thickness(), (d, e) => d.UpdatePaddings()).Register(x => x.OverflowItemMinLength, out OverflowItemMinLengthProperty, 0d, (d, e) => d.UpdateActualMaxVisibleItems())
				.OverrideDefaultStyleKey();

			// Defaults are taken from the accordion's own metadata so the mirrors start equal to
			// an unconfigured accordion. A change in expansion clears the panel height, then
			// recomputes paddings and the limit.
			IsAccordionExpandedProperty = DependencyProperty.Register("IsAccordionExpanded", typeof(bool), typeof(AccordionOverflowControl), new FrameworkPropertyMetadata(AccordionControl.IsExpandedProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionOverflowControl)d).IsAccordionExpandedChanged()));
			AccordionCompactNavigationProperty = DependencyProperty.Register("AccordionCompactNavigation", typeof(bool), typeof(AccordionOverflowControl), new FrameworkPropertyMetadata(AccordionControl.CompactNavigationProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionOverflowControl)d).UpdateActualMaxVisibleItems()));
			AccordionActualHeightProperty = DependencyProperty.Register("AccordionActualHeight", typeof(double), typeof(AccordionOverflowControl), new FrameworkPropertyMetadata(ActualHeightProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionOverflowControl)d).UpdateActualMaxVisibleItems()));
		}

		public ICommand SelectItemCommand { get; set; }

		public AccordionOverflowControl() {
			SelectItemCommand = new DelegateCommand<AccordionItem>(SelectItem, x => true);
			// The "(0)" in each path is the attached AccordionView.CurrentView property of this
			// control. The fallbacks (expanded, not compact, height 0) apply while no view or
			// accordion is reachable.
			SetBinding(IsAccordionExpandedProperty, new Binding { Path = new PropertyPath("(0).Accordion.IsExpandedView", AccordionView.CurrentViewProperty), RelativeSource = RelativeSource.Self, FallbackValue = (object)true, Mode = BindingMode.OneWay });
			SetBinding(AccordionCompactNavigationProperty, new Binding { Path = new PropertyPath("(0).Accordion.CompactNavigation", AccordionView.CurrentViewProperty), RelativeSource = RelativeSource.Self, FallbackValue = (object)false, Mode = BindingMode.OneWay });
			SetBinding(AccordionActualHeightProperty, new Binding { Path = new PropertyPath("(0).Accordion.ActualHeight", AccordionView.CurrentViewProperty), RelativeSource = RelativeSource.Self, FallbackValue = (object)0.0, Mode = BindingMode.OneWay });
			// Part heights are 0 before the first layout pass, so the limit is computed again once
			// the control is loaded.
			Loaded += OnOverflowControlLoaded;
		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Parts are fetched first because UpdatePaddings and CalculateMaxVisibleItems read the
			// stored button, splitter and panel.
			UpdateTemplateParts();
			UpdatePaddings();
			UpdateActualMaxVisibleItems();
		}

		/// <summary>
		/// Passing false leaves out the drag-chosen count, so only the accordion's sizes and
		/// MaxVisibleItems decide the limit.
		/// </summary>
		internal void UpdateActualMaxVisibleItems(bool useInteractiveItem = true) {
			ActualMaxVisibleItems = CalculateMaxVisibleItems(useInteractiveItem);
		}

		void OnOverflowControlLoaded(object sender, RoutedEventArgs e) {
			UpdateActualMaxVisibleItems();
		}

		/// <summary>
		/// Handlers are detached from the previous parts before new ones are fetched, so reapplying
		/// the template neither doubles the subscriptions nor keeps reacting to old elements.
		/// </summary>
		void UpdateTemplateParts() {
			if(popupMenu != null) {
				((Popup)popupMenu).Closed -= OnPopupMenuClosed;
			}
			if(popupMenuButton != null) {
				popupMenuButton.Click -= OnPopupMenuButtonClick;
			}
			if(splitter != null) {
				splitter.DragDelta -= OnDragDeltaChanged;
				splitter.DragStarted -= OnDragStarted;
				splitter.DragCompleted -= OnDragCompleted;
			}
			popupMenu = (PopupMenu)GetTemplateChild(PART_PopupMenu);
			popupMenuButton = (ToggleButton)GetTemplateChild(PART_PopupMenuButton);
			splitter = (AccordionSplitter)GetTemplateChild(PART_Splitter);
			((Popup)popupMenu).Closed += OnPopupMenuClosed;
			popupMenuButton.Click += OnPopupMenuButtonClick;
			splitter.DragDelta += OnDragDeltaChanged;
			splitter.DragStarted += OnDragStarted;
			splitter.DragCompleted += OnDragCompleted;
			overflowPanel = (DockPanel)GetTemplateChild(PART_OverflowPanel);
		}

		void OnDragStarted(object sender, DragStartedEventArgs e) {
			// Resizing steps during this drag are measured from the panel's current height.
			draggingReferenceHeight = overflowPanel.ActualHeight;
			maxPanelHeight = CalculateMaxPanelHeight();
			IsSplitterDragging = true;
		}

		void OnDragCompleted(object sender, DragCompletedEventArgs e) {
			// The item count is taken from the final panel height while the dragging flag is still
			// set.
			UpdateInteractiveVisibleItems();
			IsSplitterDragging = false;
		}

		void OnItemsSourceChanged() {
			// MenuItemsSource otherwise changes only when the popup is opened, so it is cleared
			// here when the items are removed.
			if(ItemsSource == null)
				MenuItemsSource = null;
		}

		void OnSelectedItemChanged() {
		}

		/// <summary>
		/// Example: a panel 120 high with items 40 long gives round(3) = 3. If the limit without
		/// drag is 5, the stored count becomes 3 and the limit is recomputed. With a zero item
		/// length, or a count not below the limit, the stored count stays null. The panel height is
		/// then set back to automatic.
		/// </summary>
		void UpdateInteractiveVisibleItems() {
			interactiveVisibleItems = null;
			var maxPanelDraggableItems = OverflowItemActualLength > 0 ? (int?)Math.Round(overflowPanel.ActualHeight / OverflowItemActualLength) : null;
			var maxVisibleItems = CalculateMaxVisibleItems(false);
			if(maxPanelDraggableItems != null && maxPanelDraggableItems < maxVisibleItems) {
				interactiveVisibleItems = maxPanelDraggableItems;
				UpdateActualMaxVisibleItems();
			}
			ResetLayout();
		}

		void ResetLayout() {
			draggingReferenceHeight = 0;
			// NaN is WPF's automatic height, so the panel sizes to its content again.
			overflowPanel.Do(x => x.Height = double.NaN);
		}

		int CalculateMaxVisibleItems(bool useInteractiveItems = true) {
			var accordion = GetAccordion();
			// A missing splitter or button counts as height 0, and the item length used is the
			// larger of the measured and minimum lengths.
			return AccordionHelper.CalculateMaxVisibleItems(accordion, x => x.ActualHeight, splitter.Return(x => x.ActualHeight, () => 0d), popupMenuButton.Return(x => x.ActualHeight, () => 0d), Math.Max(OverflowItemActualLength, OverflowItemMinLength), MaxVisibleItems, useInteractiveItems ? interactiveVisibleItems : null);
		}

		void OnCollapsedItemsSourceChanged() {
			UpdatePopupMenuButtonEnabled();
		}

		void SelectItem(AccordionItem item) {
			SelectedItem = item;
		}

		void OnDragDeltaChanged(object sender, DragDeltaEventArgs e) {
			// Deltas rejected by CanDragSplitter are ignored. A known item length snaps the panel
			// to whole items; otherwise the panel follows the pointer.
			if(!CanDragSplitter(e.VerticalChange, ItemsSource, CollapsedItemsSource, CalculateMaxVisibleItems(false), OverflowItemActualLength))
				return;
			if(OverflowItemActualLength > 0) {
				DiscretPanelResizing(e.VerticalChange);
			} else {
				ContinuousPanelResizing(e.VerticalChange);
			}
		}

		/// <summary>
		/// A positive vertical change shrinks the panel, and the height never goes below 0.
		/// </summary>
		void ContinuousPanelResizing(double verticalChange) {
			overflowPanel.Height = Math.Max(0, overflowPanel.ActualHeight - verticalChange);
		}

		/// <summary>
		/// Example with items 40 long: a change of -70 gives ceil((70 - 20) / 40) = 2, so the panel
		/// grows by 80, capped at maxPanelHeight. A change of 30 gives 1 and shrinks it by 40. A
		/// negative result leaves the height unchanged, but the limit is still recomputed without
		/// the drag-chosen count.
		/// </summary>
		void DiscretPanelResizing(double verticalChange) {
			var delta = Math.Ceiling((Math.Abs(verticalChange) - OverflowItemActualLength / 2) / OverflowItemActualLength);
			var adjustedExpectedPanelHeight = Math.Min(maxPanelHeight, draggingReferenceHeight - Math.Sign(verticalChange) * delta * OverflowItemActualLength);
			if(adjustedExpectedPanelHeight >= 0) {
				overflowPanel.Height = adjustedExpectedPanelHeight;
				draggingReferenceHeight = adjustedExpectedPanelHeight;
			}
			UpdateActualMaxVisibleItems(false);
		}

		/// <summary>
		/// Example: 6 items, a limit of 4 and length 40 give a cap of 160. With no items the cap is
		/// 0.
		/// </summary>
		double CalculateMaxPanelHeight() {
			if(ItemsSource == null) return 0;
			return OverflowItemActualLength * Math.Min(ItemsSource.Count, CalculateMaxVisibleItems(false));
		}

		void OnPopupMenuButtonClick(object sender, RoutedEventArgs e) {
			// Only the checked state is handled here. Unchecking happens in OnPopupMenuClosed. The
			// popup is opened on a later dispatcher pass rather than inside the click handler.
			if(popupMenuButton.IsChecked == true) {
				UpdateCustomizations();
				MenuItemsSource = CollapsedItemsSource;
				Dispatcher.BeginInvoke((Action)(() => ((Popup)popupMenu).IsOpen = true));
			}
		}

		/// <summary>
		/// Navigator actions that are not bar items are added to PopupMenuActions only while the
		/// actions run against the menu, then removed again. Bar-item navigator actions are then
		/// inserted at the top of the menu.
		/// </summary>
		void UpdateCustomizations() {
			ManageNavigatorClientActions(x => View.Accordion.PopupMenuActions.Add(x));
			View.Accordion.ExecutePopupMenuActions(popupMenu);
			ManageNavigatorClientActions(x => View.Accordion.PopupMenuActions.Remove(x));
			AddNavigatorClientItems();
		}

		/// <summary>
		/// Unchecking the toggle lets the next click open the menu again. The items added for this
		/// opening are then removed.
		/// </summary>
		void OnPopupMenuClosed(object sender, EventArgs e) {
			popupMenuButton.IsChecked = false;
			RemoveCustomPopupItems();
		}

		void IsAccordionExpandedChanged() {
			overflowPanel.Do(x => x.ClearValue(HeightProperty));
			UpdatePaddings();
			UpdateActualMaxVisibleItems();
		}

		/// <summary>
		/// Nothing is changed until the panel, the button and an accordion all exist, for example
		/// before the template is applied.
		/// </summary>
		void UpdatePaddings() {
			var accordion = GetAccordion();
			if(overflowPanel == null || popupMenuButton == null || accordion == null) return;
			overflowPanel.SetValue(MarginProperty, CalculatePanelMargin(OverflowBackgroundPadding, OverflowItemMargin, accordion.IsExpandedView));
			popupMenuButton.SetValue(MarginProperty, CalculateMenuButtonMargin(OverflowBackgroundPadding, OverflowItemMargin, accordion.IsExpandedView));
		}

		internal void UpdatePopupMenuButtonEnabled() {
			GetAccordion().Do(x => {
				// The button stays enabled without collapsed items when the accordion has popup
				// menu actions or is attached as a navigator client.
				bool isEnabled = (CollapsedItemsSource != null && CollapsedItemsSource.Any()) || x.PopupMenuActions.Any() || ((INavigatorClient)x).IsAttached;
				popupMenuButton.Do(y => y.IsEnabled = isEnabled);
			});
		}

		void RemoveCustomPopupItems() {
			// The only entries kept are bar items whose BarItemName is a default name; non-BarItem
			// entries are always removed. The list is copied first so the menu is not changed
			// while it is enumerated.
			var itemsToRemove = popupMenu.Items.Where(x => !(x is BarItem) || !DefaultMenuItemNames.IsDefaultName(GetBarItemName((BarItem)x))).ToList();
			itemsToRemove.ForEach(x => ((Collection<IBarItem>)popupMenu.Items).Remove(x));
		}

		void ManageNavigatorClientActions(Action<IBarManagerControllerAction> action) {
			View.Accordion.navigatorClientActions.Where(x => !(x is IBarItem)).ForEach(action);
		}

		void AddNavigatorClientItems() {
			var index = 0;
			// Items are inserted at positions 0, 1, 2 and so on, so they keep their order above
			// the existing entries.
			View.Accordion.navigatorClientActions.Where(x => x is IBarItem).ForEach(x => ((Collection<IBarItem>)popupMenu.Items).Insert(index++, (IBarItem)x));
		}

		protected AccordionView View { get { return AccordionView.GetCurrentView(this); } }

		AccordionControl GetAccordion() {
			return View.Return(x => x.Accordion, () => null);
		}

		/// <summary>
		/// Both lists must exist and ItemsSource must be non-empty. A positive delta (shrinking the
		/// panel) is then allowed. A negative delta is allowed only if more items are collapsed
		/// than exceed the limit: 8 items with a limit of 5 need more than 3 collapsed. With items
		/// 40 long, the delta must also exceed 20.
		/// </summary>
		internal static bool CanDragSplitter(double delta, IList<AccordionItem> itemsSource, IList<AccordionItem> collapsedItemsSource, int maxVisibleItems, double overflowItemActualLength) {
			return itemsSource != null && collapsedItemsSource != null && itemsSource.Count > 0 && (delta > 0 || collapsedItemsSource.Count > Math.Max(0, itemsSource.Count - maxVisibleItems)) && (overflowItemActualLength <= 0 || Math.Abs(delta) > overflowItemActualLength / 2);
		}

		/// <summary>
		/// The bar item name is copied into Name only when Name has no value set of its own.
		/// </summary>
		static void OnBarItemNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if(!d.IsPropertySet(NameProperty))
				d.SetValue(NameProperty, e.NewValue);
		}

		/// <summary>
		/// The flag receives IsExpandedView. Example: padding (4,4,4,4) and item margin (0,0,2,2)
		/// give (6,6,0,4) when expanded and (2,2,0,0) when collapsed.
		/// </summary>
		static Thickness CalculatePanelMargin(Thickness basePadding, Thickness itemMargin, bool isHorizontalOrientation = true) {
			var margin = isHorizontalOrientation ? basePadding : new Thickness();
			return new Thickness(margin.Left + itemMargin.Right, margin.Top + itemMargin.Bottom, 0, margin.Bottom);
		}

		/// <summary>
		/// With the same example values the button gets (0,6,6,6) when expanded and (6,6,6,6) when
		/// collapsed.
		/// </summary>
		static Thickness CalculateMenuButtonMargin(Thickness basePadding, Thickness itemMargin, bool isHorizontalOrientation = true) {
			return new Thickness(isHorizontalOrientation ? 0 : basePadding.Left + itemMargin.Right, basePadding.Top + itemMargin.Bottom, basePadding.Right + itemMargin.Right, basePadding.Bottom + itemMargin.Bottom);
		}

		public static string GetBarItemName(DependencyObject d) { return (string)d.GetValue(BarItemNameProperty); }
		public static void SetBarItemName(DependencyObject d, string value) { d.SetValue(BarItemNameProperty, value); }

		/// <summary>
		/// Set only when the popup opens or ItemsSource is cleared.
		/// </summary>
		public IList<AccordionItem> MenuItemsSource {
			get { return (IList<AccordionItem>)GetValue(MenuItemsSourceProperty); }
			private set { SetValue(MenuItemsSourcePropertyKey, value); }
		}
		public bool IsSplitterDragging {
			get { return (bool)GetValue(IsSplitterDraggingProperty); }
			private set { SetValue(IsSplitterDraggingPropertyKey, value); }
		}
		/// <summary>
		/// Defaults to int.MaxValue until the first calculation runs.
		/// </summary>
		public int ActualMaxVisibleItems {
			get { return (int)GetValue(ActualMaxVisibleItemsProperty); }
			private set { SetValue(ActualMaxVisibleItemsPropertyKey, value); }
		}
		public IList<AccordionItem> ItemsSource {
			get { return (IList<AccordionItem>)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		public AccordionItem SelectedItem {
			get { return (AccordionItem)GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		public int MaxVisibleItems {
			get { return (int)GetValue(MaxVisibleItemsProperty); }
			set { SetValue(MaxVisibleItemsProperty, value); }
		}
		public IList<AccordionItem> CollapsedItemsSource {
			get { return (IList<AccordionItem>)GetValue(CollapsedItemsSourceProperty); }
			set { SetValue(CollapsedItemsSourceProperty, value); }
		}
		/// <summary>
		/// The default of 0 makes splitter drags resize continuously instead of by whole items.
		/// </summary>
		public double OverflowItemActualLength {
			get { return (double)GetValue(OverflowItemActualLengthProperty); }
			set { SetValue(OverflowItemActualLengthProperty, value); }
		}
		public Thickness OverflowItemMargin {
			get { return (Thickness)GetValue(OverflowItemMarginProperty); }
			set { SetValue(OverflowItemMarginProperty, value); }
		}
		public Thickness OverflowBackgroundPadding {
			get { return (Thickness)GetValue(OverflowBackgroundPaddingProperty); }
			set { SetValue(OverflowBackgroundPaddingProperty, value); }
		}
		public double OverflowItemMinLength {
			get { return (double)GetValue(OverflowItemMinLengthProperty); }
			set { SetValue(OverflowItemMinLengthProperty, value); }
		}
	}
}
