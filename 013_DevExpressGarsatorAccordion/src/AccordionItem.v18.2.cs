/*
 * Implements an accordion node as a tree-view item that serves both as a declared item and as the
 * generated container for data items. The constructor binds a set of private dependency properties
 * to the owning accordion control (and one to its view); their change callbacks recompute the
 * public read-only "Actual" properties for glyph position, expand button position and
 * highlighting. Mouse events on the header template part toggle expansion through the accordion,
 * run the item's command and track pressed and hover state. The public Items collection is kept
 * separate from the base items and is mirrored into them by a sync helper, which is rebuilt
 * whenever ItemsSource or the current view changes. Expansion and selection are coerced so that
 * the current view can veto them, and several state changes are reported back to the accordion
 * through ItemChangedProcessing.
 */
namespace DevExpress.Xpf.Accordion {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections;
	using DevExpress.Xpf.Core;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.Windows.Media;
	using DevExpress.Utils;
	using DevExpress.Xpf.Accordion.Native;
	using System.ComponentModel;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI.ModuleInjection;
	using System.Windows.Input;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Xpf.Accordion.Utils;
	using DevExpress.Utils.Design.DataAccess;
	using System.Windows.Media.Animation;
	using DevExpress.Xpf.Bars;
	/// <summary>
	/// Both parts are fetched with direct casts, so a template that uses these names for elements
	/// of other types throws InvalidCastException when the template is applied.
	/// </summary>
	[
	TemplatePart(Name = "PART_HeaderContainer", Type = typeof(Grid)),
	TemplatePart(Name = "PART_Expander", Type = typeof(DXExpander)),
	DataAccessMetadata("All", SupportedProcessingModes = "Simple", Platform = "Wpf")
	]
	public class AccordionItem : TreeViewItem, IVirtualizingPanelOwner {
		/// <summary>
		/// Template part names looked up with GetTemplateChild in UpdateExpander and
		/// UpdateHeaderContainer.
		/// </summary>
		const string PART_Expander = "PART_Expander";
		const string PART_HeaderContainer = "PART_HeaderContainer";
		/// <summary>
		/// Registered as an attached property, so SetSearchTag and GetSearchTag accept any
		/// DependencyObject, not only accordion items.
		/// </summary>
		public static readonly DependencyProperty SearchTagProperty;
		/// <summary>
		/// These private properties are never set locally: the constructor binds each one to its
		/// accordion or view counterpart. Their change callbacks therefore act as notifications
		/// that an accordion-level setting changed, and ExpandMode, SelectedRootItem and
		/// CollapsedItemClickAction have no wrapper at all and exist only for their callbacks.
		/// </summary>
		static readonly DependencyProperty ExpandItemOnHeaderClickProperty;
		static readonly DependencyProperty ExpandModeProperty;
		static readonly DependencyProperty SelectionModeProperty;
		static readonly DependencyProperty SelectionUnitProperty;
		static readonly DependencyProperty FilterPredicateProperty;
		static readonly DependencyProperty ItemGlyphPositionProperty;
		static readonly DependencyProperty AllowItemAnimationProperty;
		static readonly DependencyProperty SubItemExpandButtonPositionProperty;
		static readonly DependencyProperty RootItemExpandButtonPositionProperty;
		static readonly DependencyProperty RootItemDisplayModeProperty;
		static readonly DependencyProperty IsAccordionExpandedProperty;
		static readonly DependencyProperty SelectedRootItemProperty;
		static readonly DependencyProperty CollapsedItemClickActionProperty;
		static readonly DependencyProperty AccordionViewModeProperty;
		#region properties
		/// <summary>
		/// Mirrors the accordion's AllowAnimation; its change callback copies the value into the
		/// public read-only AllowAnimation.
		/// </summary>
		bool AllowItemAnimation {
			get { return (bool)GetValue(AllowItemAnimationProperty); }
			set { SetValue(AllowItemAnimationProperty, value); }
		}
		[TypeConverter(typeof(ObjectConverter))]
		public string SearchTag {
			get { return (string)GetValue(SearchTagProperty); }
			set { SetValue(SearchTagProperty, value); }
		}
		bool ExpandItemOnHeaderClick {
			get { return (bool)GetValue(ExpandItemOnHeaderClickProperty); }
			set { SetValue(ExpandItemOnHeaderClickProperty, value); }
		}
		SelectionMode SelectionMode {
			get { return (SelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}
		SelectionUnit SelectionUnit {
			get { return (SelectionUnit)GetValue(SelectionUnitProperty); }
			set { SetValue(SelectionUnitProperty, value); }
		}
		Func<ItemsControl, object, bool> FilterPredicate {
			get { return (Func<ItemsControl, object, bool>)GetValue(FilterPredicateProperty); }
			set { SetValue(FilterPredicateProperty, value); }
		}
		GlyphPosition ItemGlyphPosition {
			get { return (GlyphPosition)GetValue(ItemGlyphPositionProperty); }
			set { SetValue(ItemGlyphPositionProperty, value); }
		}
		ExpandButtonPosition RootItemExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(RootItemExpandButtonPositionProperty); }
			set { SetValue(RootItemExpandButtonPositionProperty, value); }
		}
		ExpandButtonPosition SubItemExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(SubItemExpandButtonPositionProperty); }
			set { SetValue(SubItemExpandButtonPositionProperty, value); }
		}
		RootItemDisplayMode RootItemDisplayMode {
			get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
			set { SetValue(RootItemDisplayModeProperty, value); }
		}
		bool IsAccordionExpanded {
			get { return (bool)GetValue(IsAccordionExpandedProperty); }
			set { SetValue(IsAccordionExpandedProperty, value); }
		}
		/// <summary>
		/// Resolved again on every access and may be null; CanSelect and CanChangeIsExpanded treat
		/// a null view as allowing everything.
		/// </summary>
		AccordionView View {
			get { return AccordionView.GetCurrentView(this); }
		}
		#endregion
		/// <summary>
		/// Registers the attached accordion strategy first, then the public properties through the
		/// fluent registrator, then the private mirror properties. The mirrors take their defaults
		/// from the matching AccordionControl metadata, so an item whose bindings have not resolved
		/// yet starts with the same values as the control.
		/// </summary>
		static AccordionItem() {
			AccordionStrategyRegistrator.RegisterAccordionItemStrategy();
			// Callbacks chain: a new ItemLevel or ItemDisplayMode recomputes ItemType, and a new
			// ItemType recomputes ActualExpandButtonPosition. IsExpanded and IsSelected get
			// coercion only, and ItemsSource is wrapped in a collection view with the sync helper
			// recreated on change.
			DependencyPropertyRegistrator<AccordionItem>.New()
				.RegisterReadOnly(x => x.ItemLevel, out ItemLevelPropertyKey, out ItemLevelProperty, 0, d => { d.UpdateItemType(); })
				.RegisterReadOnly(x => x.ItemType, out ItemTypePropertyKey, out ItemTypeProperty, AccordionItemType.RootItem, d => { d.UpdateActualExpandButtonPosition(); })
				.RegisterReadOnly(x => x.IsPressed, out IsPressedPropertyKey, out IsPressedProperty, false)
				.RegisterReadOnly(x => x.IsMouseOverHeader, out IsMouseOverHeaderPropertyKey, out IsMouseOverHeaderProperty, false)
				.RegisterReadOnly(x => x.ActualExpandButtonPosition, out ActualExpandButtonPositionPropertyKey, out ActualExpandButtonPositionProperty, DevExpress.Xpf.Accordion.ExpandButtonPosition.Left)
				.RegisterReadOnly(x => x.ActualHighlightOnHover, out ActualHighlightOnHoverPropertyKey, out ActualHighlightOnHoverProperty, false)
				.RegisterReadOnly(x => x.ActualHighlightOnPress, out ActualHighlightOnPressPropertyKey, out ActualHighlightOnPressProperty, false)
				.RegisterReadOnly(x => x.ActualGlyphPosition, out ActualGlyphPositionPropertyKey, out ActualGlyphPositionProperty, DevExpress.Xpf.Accordion.GlyphPosition.Left)
				.RegisterReadOnly(x => x.AllowAnimation, out AllowAnimationPropertyKey, out AllowAnimationProperty, true)
				.RegisterReadOnly(x => x.ItemVisibilityMode, out ItemVisibilityModePropertyKey, out ItemVisibilityModeProperty, ItemVisibilityMode.Visible)
				.Register(x => x.ItemDisplayMode, out ItemDisplayModeProperty, ItemDisplayMode.Default, d => { d.UpdateItemType(); })
				.Register(x => x.GlyphPosition, out GlyphPositionProperty, (GlyphPosition?)null, d => { d.UpdateActualGlyphPosition(); })
				.Register(x => x.Glyph, out GlyphProperty, (ImageSource)null)
				.Register(x => x.GlyphTemplate, out GlyphTemplateProperty, (DataTemplate)null)
				.Register(x => x.GlyphTemplateSelector, out GlyphTemplateSelectorProperty, (DataTemplateSelector)null)
				.Register(x => x.HighlightOnHover, out HighlightOnHoverProperty, (bool?)null, d => { d.UpdateActualHighlightOnHover(); })
				.Register(x => x.HighlightOnPress, out HighlightOnPressProperty, (bool?)null, d => { d.UpdateActualHighlightOnPress(); })
				.Register(x => x.ExpandButtonPosition, out ExpandButtonPositionProperty, (ExpandButtonPosition?)null, d => { d.UpdateActualExpandButtonPosition(); })
				.Register(x => x.ShowInCollapsedMode, out ShowInCollapsedModeProperty, false, d => { d.RaiseItemChangedProcessing(true); })
				.Register(x => x.Command, out CommandProperty, (ICommand)null, (d, e) => d.OnCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue))
				.Register(x => x.CommandParameter, out CommandParameterProperty, (object)null, d => { d.UpdateCanExecute(); })
				.Register(x => x.CommandTarget, out CommandTargetProperty, (IInputElement)null, d => { d.UpdateCanExecute(); })
				.RegisterAttached<AccordionItem, DataTemplate>(x => GetPeekFormTemplate(x), out PeekFormTemplateProperty, (DataTemplate)null)
				.RegisterAttached<AccordionItem, DataTemplateSelector>(x => GetPeekFormTemplateSelector(x), out PeekFormTemplateSelectorProperty, (DataTemplateSelector)null)
				.RegisterAttached<AccordionItem, bool>(x => GetAllowPeekForm(x), out AllowPeekFormProperty, true)
				.OverrideMetadata<bool>(IsExpandedProperty, d => { },
					(d, v) => d.CoerceIsExpanded(v))
				.OverrideMetadata<bool>(IsSelectedProperty, d => { },
					(d, v) => d.CoerceIsSelected(v))
				.OverrideMetadata<IEnumerable>(ItemsSourceProperty, d => d.UpdateSyncCollectionHelper(),
					(d, v) => AccordionHelper.CreateCollectionViewWrapper(v))
				.OverrideDefaultStyleKey();
			// Defaults to true, so animation stays enabled until the binding to the accordion
			// supplies a value.
			AllowItemAnimationProperty = DependencyProperty.Register("AllowItemAnimation", typeof(bool), typeof(AccordionItem), new FrameworkPropertyMetadata(true, (d, e) => ((AccordionItem)d).OnAllowAnimationChanged()));
			SearchTagProperty = DependencyProperty.RegisterAttached("SearchTag", typeof(string), typeof(AccordionItem), new FrameworkPropertyMetadata(null));
			// No default is given here, so the value is false until the binding to the accordion
			// resolves.
			ExpandItemOnHeaderClickProperty = DependencyProperty.Register("ExpandItemOnHeaderClick", typeof(bool), typeof(AccordionItem), new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			ExpandModeProperty = DependencyProperty.Register("ExpandMode", typeof(ExpandMode), typeof(AccordionItem), new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(AccordionItem), new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			SelectionUnitProperty = DependencyProperty.Register("SelectionUnit", typeof(SelectionUnit), typeof(AccordionItem), new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			FilterPredicateProperty = DependencyProperty.Register("FilterPredicate", typeof(Func<ItemsControl, object, bool>), typeof(AccordionItem), new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).OnFilterPredicateChanged()));
			ItemGlyphPositionProperty = DependencyProperty.Register("ItemGlyphPosition", typeof(GlyphPosition), typeof(AccordionItem), new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateActualGlyphPosition()));
			SubItemExpandButtonPositionProperty = DependencyProperty.Register("SubItemExpandButtonPosition", typeof(ExpandButtonPosition), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.SubItemExpandButtonPositionProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).UpdateActualExpandButtonPosition()));
			RootItemExpandButtonPositionProperty = DependencyProperty.Register("RootItemExpandButtonPosition", typeof(ExpandButtonPosition), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.RootItemExpandButtonPositionProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).UpdateActualExpandButtonPosition()));
			RootItemDisplayModeProperty = DependencyProperty.Register("RootItemDisplayMode", typeof(RootItemDisplayMode), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.RootItemDisplayModeProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).OnRootItemDisplayModeChanged()));
			IsAccordionExpandedProperty = DependencyProperty.Register("IsAccordionExpanded", typeof(bool), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.IsExpandedProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).RaiseItemChangedProcessing()));
			SelectedRootItemProperty = DependencyProperty.Register("SelectedRootItem", typeof(object), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.SelectedRootItemProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).RaiseItemChangedProcessingForNavigation()));
			CollapsedItemClickActionProperty = DependencyProperty.Register("CollapsedItemClickAction", typeof(CollapsedItemClickAction), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.CollapsedItemClickActionProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).RaiseItemChangedProcessingForNavigation()));
			AccordionViewModeProperty = DependencyProperty.Register("AccordionViewMode", typeof(AccordionViewMode), typeof(AccordionItem), new FrameworkPropertyMetadata(AccordionControl.ViewModeProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).OnViewModeChanged()));
			// Class-level handler that lets bringIntoViewLocker swallow bring-into-view requests
			// raised while it is locked.
			EventManager.RegisterClassHandler(typeof(AccordionItem), FrameworkElement.RequestBringIntoViewEvent, new RequestBringIntoViewEventHandler(OnRequestBringIntoViewEvent));
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(AccordionItem), new FrameworkPropertyMetadata(KeyboardNavigationMode.Continue));
		}
		readonly DevExpress.Xpf.Core.Locker bringIntoViewLocker = new DevExpress.Xpf.Core.Locker();
		/// <summary>
		/// Uses |= so an event that is already handled stays handled; it is only marked while
		/// OnGotFocus runs the base call under the lock.
		/// </summary>
		static void OnRequestBringIntoViewEvent(object sender, RequestBringIntoViewEventArgs e) {
			AccordionItem accordionItem = (AccordionItem)sender;
			e.Handled |= accordionItem.bringIntoViewLocker.IsLocked;
		}
		/// <summary>
		/// Rejects a null element through Guard before touching the property.
		/// </summary>
		public static void SetSearchTag(DependencyObject element, string value) {
			Guard.ArgumentNotNull(element, "element");
			element.SetValue(SearchTagProperty, value);
		}
		public static string GetSearchTag(DependencyObject element) {
			Guard.ArgumentNotNull(element, "element");
			return (string)element.GetValue(SearchTagProperty);
		}
		/// <summary>
		/// Backing store for the public Items; it is not the base ItemsControl.Items, which stays
		/// reachable privately as ItemsView and is filled by the sync helper.
		/// </summary>
		readonly ObservableCollection<object> itemsCore = new ObservableCollection<object>();
		/// <summary>
		/// Each mirror property is bound before UpdateActualExpandButtonPosition runs, and the sync
		/// helper is created here so that Items works before any template is applied or ItemsSource
		/// is set.
		/// </summary>
		public AccordionItem() {
			Loaded += OnLoaded;
			this.SetAccordionBinding(ExpandItemOnHeaderClickProperty, AccordionControl.ExpandItemOnHeaderClickProperty);
			this.SetAccordionBinding(SelectionModeProperty, AccordionControl.SelectionModeProperty);
			this.SetAccordionBinding(SelectionUnitProperty, AccordionControl.SelectionUnitProperty);
			this.SetAccordionBinding(ItemGlyphPositionProperty, AccordionControl.ItemGlyphPositionProperty);
			this.SetAccordionBinding(ExpandModeProperty, AccordionControl.ExpandModeProperty);
			this.SetAccordionBinding(AllowItemAnimationProperty, AccordionControl.AllowAnimationProperty);
			this.SetAccordionBinding(SubItemExpandButtonPositionProperty, AccordionControl.SubItemExpandButtonPositionProperty);
			this.SetAccordionBinding(RootItemExpandButtonPositionProperty, AccordionControl.RootItemExpandButtonPositionProperty);
			this.SetAccordionBinding(RootItemDisplayModeProperty, AccordionControl.RootItemDisplayModeProperty);
			this.SetViewBinding(FilterPredicateProperty, AccordionView.FilterPredicateProperty);
			this.SetAccordionBinding(IsAccordionExpandedProperty, AccordionControl.IsExpandedViewProperty);
			this.SetAccordionBinding(SelectedRootItemProperty, AccordionControl.SelectedRootItemProperty);
			this.SetAccordionBinding(CollapsedItemClickActionProperty, AccordionControl.CollapsedItemClickActionProperty);
			this.SetAccordionBinding(AccordionViewModeProperty, AccordionControl.ViewModeProperty);
			UpdateActualExpandButtonPosition();
			UpdateSyncCollectionHelper();
		}
		/// <summary>
		/// The expander and header container must be re-fetched before highlighting is recomputed,
		/// and the accordion is notified last, once the new template parts are hooked up.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateExpander();
			UpdateHeaderContainer();
			UpdateHighlighting();
			RaiseItemChangedProcessing();
		}
		/// <summary>
		/// Acts only in navigation-pane mode. Root items (level 0) always report themselves to the
		/// accordion; deeper items report only when CollapsedItemClickAction is Select.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {
			AccordionControl accordion = GetAccordion();
			if(accordion == null || accordion.ActualViewMode != AccordionViewMode.NavigationPane) return;
			if(ItemLevel == 0 || accordion.CollapsedItemClickAction == CollapsedItemClickAction.Select)
				accordion.ItemChangedProcessing(this, true);
		}
		DXExpander expander;
		/// <summary>
		/// Stays false until the current expander raises Loaded; UpdateExpanderOpacity snaps
		/// opacity only while this is false.
		/// </summary>
		bool isExpanderLoaded;
		/// <summary>
		/// The Loaded handler is removed from the previous expander so that a replaced template
		/// part no longer updates this item; the flag starts from IsLoaded in case the new expander
		/// is already loaded.
		/// </summary>
		void UpdateExpander() {
			if(expander != null)
				expander.Loaded -= Expander_Loaded;
			expander = (DXExpander)GetTemplateChild(PART_Expander);
			isExpanderLoaded = expander != null && expander.IsLoaded;
			if(expander != null)
				expander.Loaded += Expander_Loaded;
			UpdateExpanderOpacity();
		}
		void Expander_Loaded(object sender, RoutedEventArgs e) {
			isExpanderLoaded = true;
		}
		Grid headerContainer;
		/// <summary>
		/// Same detach-then-attach pattern as UpdateExpander, so reapplying the template leaves
		/// exactly one set of handlers on the current header grid.
		/// </summary>
		void UpdateHeaderContainer() {
			if(headerContainer != null) {
				headerContainer.MouseLeftButtonDown -= OnHeaderContainerMouseDown;
				headerContainer.MouseLeftButtonUp -= OnHeaderContainerMouseUp;
				headerContainer.MouseEnter -= OnHeaderContainerMouseEnter;
				headerContainer.MouseLeave -= OnHeaderContainerMouseLeave;
			}
			headerContainer = (Grid)GetTemplateChild(PART_HeaderContainer);
			if(headerContainer != null) {
				headerContainer.MouseLeftButtonDown += OnHeaderContainerMouseDown;
				headerContainer.MouseLeftButtonUp += OnHeaderContainerMouseUp;
				headerContainer.MouseEnter += OnHeaderContainerMouseEnter;
				headerContainer.MouseLeave += OnHeaderContainerMouseLeave;
			}
		}
		/// <summary>
		/// Expansion is toggled through accordion.SetIsExpanded with the data item rather than by
		/// setting IsExpanded directly. The command runs on press, not on release, and with no
		/// accordion the handler returns early, so neither the command nor the pressed state is
		/// applied.
		/// </summary>
		void OnHeaderContainerMouseDown(object sender, MouseButtonEventArgs e) {
			var accordion = GetAccordion();
			if(accordion == null) return;
			if(accordion.ExpandItemOnHeaderClick && View.CanChangeContainerExpanded(this))
				accordion.SetIsExpanded(AccordionHelper.GetItemFromContainer(this), !IsExpanded);
			ExecuteCommand();
			IsPressed = true;
		}
		void OnHeaderContainerMouseUp(object sender, MouseButtonEventArgs e) {
			IsPressed = false;
		}
		void OnHeaderContainerMouseEnter(object sender, MouseEventArgs e) {
			IsMouseOverHeader = true;
		}
		/// <summary>
		/// Clearing IsPressed on leave ensures a press dragged off the header does not stay pressed
		/// until the next mouse-up.
		/// </summary>
		void OnHeaderContainerMouseLeave(object sender, MouseEventArgs e) {
			IsPressed = false;
			IsMouseOverHeader = false;
		}
		/// <summary>
		/// GetAccordion() returns null when there is no view, and the key is then left unhandled.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			// The base handler is still called afterwards, even when the accordion handled the
			// key.
			if(!e.Handled)
				e.Handled = GetAccordion().Return(x => x.HandleKey(this, e.Key), () => false);
			base.OnKeyDown(e);
		}
		/// <summary>
		/// The base tree-view item acts only on unhandled presses, so marking the event handled
		/// blocks its selection handling when the view forbids selection, and blocks its
		/// double-click handling for any click count above one.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if(!CanSelect())
				e.Handled = true;
			if(e.ClickCount > 1)
				e.Handled = true;
			base.OnMouseLeftButtonDown(e);
		}
		/// <summary>
		/// When the item is already selected, the base call runs under the locker, so any
		/// bring-into-view request raised during it is marked handled by
		/// OnRequestBringIntoViewEvent.
		/// </summary>
		protected override void OnGotFocus(RoutedEventArgs e) {
			if(IsSelected) {
				bringIntoViewLocker.DoLockedAction(() => base.OnGotFocus(e));
				return;
			}
			base.OnGotFocus(e);
		}
		public static readonly DependencyProperty ItemLevelProperty;
		static readonly DependencyPropertyKey ItemLevelPropertyKey;
		/// <summary>
		/// Set only through SetItemLevel; each change recomputes ItemType.
		/// </summary>
		public int ItemLevel {
			get { return (int)GetValue(ItemLevelProperty); }
			private set { SetValue(ItemLevelPropertyKey, value); }
		}
		public static readonly DependencyProperty ItemTypeProperty;
		static readonly DependencyPropertyKey ItemTypePropertyKey;
		/// <summary>
		/// Derived in UpdateItemType from ItemDisplayMode, ItemLevel and RootItemDisplayMode; it
		/// selects which accordion-level expand button position applies.
		/// </summary>
		public AccordionItemType ItemType {
			get { return (AccordionItemType)GetValue(ItemTypeProperty); }
			private set { SetValue(ItemTypePropertyKey, value); }
		}
		public static readonly DependencyProperty IsPressedProperty;
		static readonly DependencyPropertyKey IsPressedPropertyKey;
		/// <summary>
		/// Set true on header mouse-down and cleared on header mouse-up or mouse-leave.
		/// </summary>
		public bool IsPressed {
			get { return (bool)GetValue(IsPressedProperty); }
			private set { SetValue(IsPressedPropertyKey, value); }
		}
		public static readonly DependencyProperty IsMouseOverHeaderProperty;
		static readonly DependencyPropertyKey IsMouseOverHeaderPropertyKey;
		public bool IsMouseOverHeader {
			get { return (bool)GetValue(IsMouseOverHeaderProperty); }
			private set { SetValue(IsMouseOverHeaderPropertyKey, value); }
		}
		public static readonly DependencyProperty ActualExpandButtonPositionProperty;
		static readonly DependencyPropertyKey ActualExpandButtonPositionPropertyKey;
		/// <summary>
		/// Resolved value: an explicit ExpandButtonPosition wins, otherwise the value is chosen by
		/// ItemType in UpdateActualExpandButtonPosition.
		/// </summary>
		public ExpandButtonPosition ActualExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(ActualExpandButtonPositionProperty); }
			private set { SetValue(ActualExpandButtonPositionPropertyKey, value); }
		}
		public static readonly DependencyProperty ActualHighlightOnHoverProperty;
		static readonly DependencyPropertyKey ActualHighlightOnHoverPropertyKey;
		/// <summary>
		/// Resolved in UpdateActualHighlightOnHover; it is always false while the item is selected.
		/// </summary>
		public bool ActualHighlightOnHover {
			get { return (bool)GetValue(ActualHighlightOnHoverProperty); }
			private set { SetValue(ActualHighlightOnHoverPropertyKey, value); }
		}
		public static readonly DependencyProperty ActualHighlightOnPressProperty;
		static readonly DependencyPropertyKey ActualHighlightOnPressPropertyKey;
		public bool ActualHighlightOnPress {
			get { return (bool)GetValue(ActualHighlightOnPressProperty); }
			private set { SetValue(ActualHighlightOnPressPropertyKey, value); }
		}
		public static readonly DependencyProperty ActualGlyphPositionProperty;
		static readonly DependencyPropertyKey ActualGlyphPositionPropertyKey;
		public GlyphPosition ActualGlyphPosition {
			get { return (GlyphPosition)GetValue(ActualGlyphPositionProperty); }
			private set { SetValue(ActualGlyphPositionPropertyKey, value); }
		}
		public static readonly DependencyProperty AllowAnimationProperty;
		static readonly DependencyPropertyKey AllowAnimationPropertyKey;
		/// <summary>
		/// Read-only copy of the bound AllowItemAnimation, refreshed in OnAllowAnimationChanged.
		/// </summary>
		public bool AllowAnimation {
			get { return (bool)GetValue(AllowAnimationProperty); }
			private set { SetValue(AllowAnimationPropertyKey, value); }
		}
		public static readonly DependencyProperty ItemVisibilityModeProperty;
		static readonly DependencyPropertyKey ItemVisibilityModePropertyKey;
		/// <summary>
		/// Changed only through SetItemVisibilityMode, which ignores items below the root level.
		/// </summary>
		public ItemVisibilityMode ItemVisibilityMode {
			get { return (ItemVisibilityMode)GetValue(ItemVisibilityModeProperty); }
			private set { SetValue(ItemVisibilityModePropertyKey, value); }
		}
		public static readonly DependencyProperty ItemDisplayModeProperty;
		/// <summary>
		/// Header makes the item a Wrapper regardless of its level.
		/// </summary>
		public ItemDisplayMode ItemDisplayMode {
			get { return (ItemDisplayMode)GetValue(ItemDisplayModeProperty); }
			set { SetValue(ItemDisplayModeProperty, value); }
		}
		public static readonly DependencyProperty GlyphPositionProperty;
		/// <summary>
		/// Null means the accordion-wide ItemGlyphPosition applies.
		/// </summary>
		public GlyphPosition? GlyphPosition {
			get { return (GlyphPosition?)GetValue(GlyphPositionProperty); }
			set { SetValue(GlyphPositionProperty, value); }
		}
		public static readonly DependencyProperty GlyphProperty;
		public ImageSource Glyph {
			get { return (ImageSource)GetValue(GlyphProperty); }
			set { SetValue(GlyphProperty, value); }
		}
		public static readonly DependencyProperty GlyphTemplateProperty;
		public DataTemplate GlyphTemplate {
			get { return (DataTemplate)GetValue(GlyphTemplateProperty); }
			set { SetValue(GlyphTemplateProperty, value); }
		}
		public static readonly DependencyProperty GlyphTemplateSelectorProperty;
		public DataTemplateSelector GlyphTemplateSelector {
			get { return (DataTemplateSelector)GetValue(GlyphTemplateSelectorProperty); }
			set { SetValue(GlyphTemplateSelectorProperty, value); }
		}
		public static readonly DependencyProperty HighlightOnHoverProperty;
		/// <summary>
		/// Null lets UpdateActualHighlightOnHover derive the value from expand, select and command
		/// ability.
		/// </summary>
		public bool? HighlightOnHover {
			get { return (bool?)GetValue(HighlightOnHoverProperty); }
			set { SetValue(HighlightOnHoverProperty, value); }
		}
		public static readonly DependencyProperty HighlightOnPressProperty;
		public bool? HighlightOnPress {
			get { return (bool?)GetValue(HighlightOnPressProperty); }
			set { SetValue(HighlightOnPressProperty, value); }
		}
		public static readonly DependencyProperty ExpandButtonPositionProperty;
		/// <summary>
		/// Null lets the item type choose between the root and sub-item positions set on the
		/// accordion.
		/// </summary>
		public ExpandButtonPosition? ExpandButtonPosition {
			get { return (ExpandButtonPosition?)GetValue(ExpandButtonPositionProperty); }
			set { SetValue(ExpandButtonPositionProperty, value); }
		}
		public static readonly DependencyProperty ShowInCollapsedModeProperty;
		/// <summary>
		/// A change forces an accordion notification even when the item would not otherwise be
		/// reported.
		/// </summary>
		public bool ShowInCollapsedMode {
			get { return (bool)GetValue(ShowInCollapsedModeProperty); }
			set { SetValue(ShowInCollapsedModeProperty, value); }
		}
		public static readonly DependencyProperty CommandProperty;
		/// <summary>
		/// Changing the command moves the CanExecuteChanged subscription to the new command and
		/// refreshes the cached canExecute.
		/// </summary>
		public ICommand Command {
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
		public static readonly DependencyProperty CommandParameterProperty;
		/// <summary>
		/// CommandParameter and CommandTarget changes re-evaluate the cached canExecute, because
		/// both feed into CanExecute.
		/// </summary>
		public object CommandParameter {
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}
		public static readonly DependencyProperty CommandTargetProperty;
		public IInputElement CommandTarget {
			get { return (IInputElement)GetValue(CommandTargetProperty); }
			set { SetValue(CommandTargetProperty, value); }
		}
		/// <summary>
		/// Attached property whose accessors are typed to AccordionItem; GetActualPeekFormTemplate
		/// gives the template priority over the selector.
		/// </summary>
		public static readonly DependencyProperty PeekFormTemplateProperty;
		public static DataTemplate GetPeekFormTemplate(AccordionItem d) {
			return (DataTemplate)d.GetValue(PeekFormTemplateProperty);
		}
		public static void SetPeekFormTemplate(AccordionItem d, DataTemplate value) {
			d.SetValue(PeekFormTemplateProperty, value);
		}
		public static readonly DependencyProperty PeekFormTemplateSelectorProperty;
		public static DataTemplateSelector GetPeekFormTemplateSelector(AccordionItem d) {
			return (DataTemplateSelector)d.GetValue(PeekFormTemplateSelectorProperty);
		}
		public static void SetPeekFormTemplateSelector(AccordionItem d, DataTemplateSelector value) {
			d.SetValue(PeekFormTemplateSelectorProperty, value);
		}
		/// <summary>
		/// Defaults to true.
		/// </summary>
		public static readonly DependencyProperty AllowPeekFormProperty;
		public static bool GetAllowPeekForm(AccordionItem d) {
			return (bool)d.GetValue(AllowPeekFormProperty);
		}
		public static void SetAllowPeekForm(AccordionItem d, bool value) {
			d.SetValue(AllowPeekFormProperty, value);
		}
		/// <summary>
		/// Hover is computed before press; the two results are independent of each other.
		/// </summary>
		internal void UpdateHighlighting() {
			UpdateActualHighlightOnHover();
			UpdateActualHighlightOnPress();
		}
		/// <summary>
		/// Highlighting is recomputed after every change to the child collection.
		/// </summary>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);
			UpdateHighlighting();
		}
		/// <summary>
		/// An explicit HighlightOnHover still yields false while the item is selected. Example:
		/// with HighlightOnHover null, ExpandItemOnHeaderClick false, a view that allows selection
		/// and no command, val is true; once the item becomes selected the result drops to false.
		/// </summary>
		void UpdateActualHighlightOnHover() {
			bool val = HighlightOnHover ?? (CanChangeIsExpandedOnHeaderClick() || CanSelect() || HasExecutableCommand());
			ActualHighlightOnHover = val && !IsSelected;
		}
		/// <summary>
		/// Unlike hover, an explicit value is used as is, even while the item is selected; with
		/// null, a selected item highlights on press.
		/// </summary>
		void UpdateActualHighlightOnPress() {
			ActualHighlightOnPress = HighlightOnPress ?? (CanChangeIsExpandedOnHeaderClick() || IsSelected || HasExecutableCommand());
		}
		/// <summary>
		/// Callers add children here; the sync helper mirrors this collection into the base items.
		/// </summary>
		public ObservableCollection<object> Items { get { return itemsCore; } }
		System.Windows.Controls.ItemCollection ItemsView { get { return base.Items; } }
		internal void OnCurrentViewChanged() {
			UpdateSyncCollectionHelper();
		}
		/// <summary>
		/// Only generated containers (the item is not itself an AccordionItem) lose their local
		/// IsExpanded value, so expansion state does not stay on the container once it is detached
		/// from its item.
		/// </summary>
		internal void ClearContainer(object item) {
			if(!(item is AccordionItem))
				this.ClearValue(IsExpandedProperty);
		}
		/// <summary>
		/// Every child container is an AccordionItem, which the casts in the prepare and clear
		/// overrides rely on.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride() {
			return new AccordionItem();
		}
		/// <summary>
		/// The view updates the container before the base preparation runs; with no view, only the
		/// base preparation happens.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			AccordionItem container = (AccordionItem)element;
			View.Do(x => x.UpdateContainer(container, item));
			base.PrepareContainerForItemOverride(element, item);
		}
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			base.ClearContainerForItemOverride(element, item);
			((AccordionItem)element).ClearContainer(item);
		}
		/// <summary>
		/// Declared AccordionItem children are their own containers; any other object gets a
		/// generated AccordionItem.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is AccordionItem;
		}
		ItemsControlSyncCollectionHelper syncHelper;
		/// <summary>
		/// The previous helper is destroyed before a new one is created over the same Items
		/// collection; this runs from the constructor, on an ItemsSource change and on a view
		/// change.
		/// </summary>
		void UpdateSyncCollectionHelper() {
			if(syncHelper != null)
				syncHelper.Destroy();
			syncHelper = new ItemsControlSyncCollectionHelper(this, Items);
		}
		/// <summary>
		/// Opacity and highlighting are refreshed on both expand and collapse, because both depend
		/// on IsExpanded.
		/// </summary>
		protected override void OnExpanded(RoutedEventArgs e) {
			base.OnExpanded(e);
			UpdateExpanderOpacity();
			UpdateHighlighting();
		}
		protected override void OnCollapsed(RoutedEventArgs e) {
			base.OnCollapsed(e);
			UpdateExpanderOpacity();
			UpdateHighlighting();
		}
		/// <summary>
		/// Cases: with no expander nothing happens; with animation allowed but the expander not yet
		/// loaded, opacity snaps to 1 or 0 to match IsExpanded; with animation allowed and the
		/// expander loaded, opacity is left to the storyboards; with animation off, opacity is
		/// forced to 1.
		/// </summary>
		void UpdateExpanderOpacity() {
			if(expander == null)
				return;
			if(AllowAnimation && !isExpanderLoaded)
				expander.Opacity = IsExpanded ? 1d : 0d;
			if(!AllowAnimation)
				expander.Opacity = 1d;
		}
		/// <summary>
		/// Returning the current IsExpanded rejects the change. Example: when the view forbids it,
		/// setting true on a collapsed item coerces back to false.
		/// </summary>
		bool CoerceIsExpanded(bool newValue) {
			if(newValue != IsExpanded && CanChangeIsExpanded())
				return newValue;
			return IsExpanded;
		}
		bool CanChangeIsExpandedOnHeaderClick() {
			return ExpandItemOnHeaderClick && CanChangeIsExpanded();
		}
		/// <summary>
		/// Allowed when there is no view or when the container has no associated item (UnsetValue);
		/// otherwise the view decides.
		/// </summary>
		bool CanChangeIsExpanded() {
			return View == null || AccordionHelper.GetItemFromContainer(this) == DependencyProperty.UnsetValue || View.CanChangeContainerExpanded(this);
		}
		protected override void OnSelected(RoutedEventArgs e) {
			base.OnSelected(e);
			UpdateHighlighting();
		}
		protected override void OnUnselected(RoutedEventArgs e) {
			base.OnUnselected(e);
			UpdateHighlighting();
		}
		/// <summary>
		/// Deselection (false) always passes, while selection passes only when CanSelect allows it.
		/// </summary>
		bool CoerceIsSelected(bool newValue) {
			return newValue && CanSelect();
		}
		bool CanSelect() {
			return View == null || View.CanSelectContainer(this);
		}
		/// <summary>
		/// The handler delegate is kept in a field so that the same instance can be removed from
		/// the old command later.
		/// </summary>
		void OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
			if(oldCommand != null) {
				oldCommand.CanExecuteChanged -= onCanExecuteChangedEventHandler;
				onCanExecuteChangedEventHandler = null;
			}
			if(newCommand != null) {
				onCanExecuteChangedEventHandler = OnCanExecuteChanged;
				newCommand.CanExecuteChanged += onCanExecuteChangedEventHandler;
			}
			UpdateCanExecute();
		}
		void OnCanExecuteChanged(object sender, EventArgs e) {
			this.UpdateCanExecute();
			UpdateHighlighting();
		}
		EventHandler onCanExecuteChangedEventHandler = null;
		bool canExecute = false;
		/// <summary>
		/// canExecute is a cache refreshed on command, parameter and target changes and on
		/// CanExecuteChanged. With a null command it keeps its last value, which ExecuteCommand and
		/// HasExecutableCommand ignore because both check Command first.
		/// </summary>
		void UpdateCanExecute() {
			if(Command == null)
				return;
			// Routed commands are queried with CommandTarget; other commands receive only the
			// parameter.
			canExecute = Command is RoutedCommand ? ((RoutedCommand)Command).CanExecute(this.CommandParameter, this.CommandTarget) : Command.CanExecute(this.CommandParameter);
		}
		/// <summary>
		/// Relies on the cached canExecute rather than querying the command again at execution
		/// time.
		/// </summary>
		internal void ExecuteCommand() {
			if(Command == null || !canExecute) return;
			RoutedCommand routedCommand = Command as RoutedCommand;
			if(routedCommand != null) {
				routedCommand.Execute(CommandParameter, CommandTarget);
				return;
			}
			Command.Execute(CommandParameter);
		}
		internal bool HasExecutableCommand() {
			return Command != null && canExecute;
		}
		/// <summary>
		/// Set by whoever holds the interface; the internal read-only accessor hides an inherited
		/// member of the same name with new.
		/// </summary>
		AccordionVirtualizingPanel IVirtualizingPanelOwner.VirtualizingPanel { get; set; }
		internal new AccordionVirtualizingPanel VirtualizingPanel { get { return ((IVirtualizingPanelOwner)this).VirtualizingPanel; } }
		/// <summary>
		/// Display mode affects ItemType, and ItemType affects the expand button position, so both
		/// are recomputed in this order.
		/// </summary>
		void OnRootItemDisplayModeChanged() {
			UpdateItemType();
			UpdateActualExpandButtonPosition();
		}
		/// <summary>
		/// Examples: level 0 with Group gives RootItem; level 0 with any other root display mode
		/// gives SubItem; level 2 gives SubItem; Header display mode gives Wrapper at any level.
		/// </summary>
		void UpdateItemType() {
			if(ItemDisplayMode == DevExpress.Xpf.Accordion.ItemDisplayMode.Header) {
				ItemType = AccordionItemType.Wrapper;
				return;
			}
			ItemType = ItemLevel == 0 && RootItemDisplayMode == DevExpress.Xpf.Accordion.RootItemDisplayMode.Group ? AccordionItemType.RootItem : AccordionItemType.SubItem;
		}
		internal void SetItemLevel(int itemLevel) {
			ItemLevel = itemLevel;
		}
		/// <summary>
		/// Applies only to root items inside an accordion, and only when the mode actually changes.
		/// For ShowSubItems the item is also shown expanded: an animated expander is jumped to the
		/// end of the expand storyboard, while otherwise IsExpanded is set directly.
		/// </summary>
		internal void SetItemVisibilityMode(ItemVisibilityMode mode) {
			AccordionControl accordion = GetAccordion();
			if(accordion == null || ItemLevel > 0 || ItemVisibilityMode == mode) return;
			ItemVisibilityMode = mode;
			accordion.ItemChangedProcessing(this);
			if(mode != DevExpress.Xpf.Accordion.ItemVisibilityMode.ShowSubItems)
				return;
			if(expander != null && expander.HasAnimatedProperties)
				accordion.ExpandStoryboard.Do(d => d.SkipToFill(expander));
			else
				IsExpanded = true;
		}
		/// <summary>
		/// The read-only copy is always updated. When a view and an animated expander exist, the
		/// storyboard matching the current state is either jumped to its final frame (animation
		/// enabled) or stopped (animation disabled) for this expander.
		/// </summary>
		void OnAllowAnimationChanged() {
			AllowAnimation = AllowItemAnimation;
			if(View == null || expander == null || !expander.HasAnimatedProperties) return;
			UpdateExpanderOpacity();
			Storyboard storyboard = IsExpanded ? GetAccordion().ExpandStoryboard : GetAccordion().CollapseStoryboard;
			storyboard.Do(AllowItemAnimation ? (Action<Storyboard>)(d => d.SkipToFill(expander)) : d => d.Stop(expander));
		}
		/// <summary>
		/// Example: with GlyphPosition null and ItemGlyphPosition Right, the result is Right; an
		/// explicit Left gives Left.
		/// </summary>
		void UpdateActualGlyphPosition() {
			ActualGlyphPosition = GlyphPosition ?? ItemGlyphPosition;
		}
		/// <summary>
		/// Example: with no explicit value and ItemType SubItem, the sub-item position from the
		/// accordion is used; a Wrapper item gets None.
		/// </summary>
		void UpdateActualExpandButtonPosition() {
			if(ExpandButtonPosition != null)
				ActualExpandButtonPosition = ExpandButtonPosition.Value;
			else if(ItemType == AccordionItemType.RootItem)
				ActualExpandButtonPosition = RootItemExpandButtonPosition;
			else if(ItemType == AccordionItemType.SubItem)
				ActualExpandButtonPosition = SubItemExpandButtonPosition;
			else
				ActualExpandButtonPosition = DevExpress.Xpf.Accordion.ExpandButtonPosition.None;
		}
		AccordionControl GetAccordion() {
			return View.Return(x => x.Accordion, () => null);
		}
		/// <summary>
		/// With no view the new predicate is not applied here.
		/// </summary>
		void OnFilterPredicateChanged() {
			if(View != null)
				AccordionHelper.UpdateFilter(this, FilterPredicate);
		}
		/// <summary>
		/// Filtering applies to every item in the Accordion view mode. In other modes it applies
		/// only when the item lies in the selected root item's tree, where the item is the
		/// container itself in unbound mode and the data item otherwise.
		/// </summary>
		internal bool AllowFiltering() {
			AccordionControl accordion = GetAccordion();
			// With no accordion, filtering is allowed.
			if(accordion == null) return true;
			object item = accordion.IsUnboundMode() ? this : AccordionHelper.GetItemFromContainer(this);
			return accordion == null || accordion.ActualViewMode == AccordionViewMode.Accordion || accordion.SelectedRootItemTreeContainsItem(item);
		}
		/// <summary>
		/// Navigation-related settings matter only in navigation-pane select mode.
		/// </summary>
		void RaiseItemChangedProcessingForNavigation() {
			AccordionControl accordion = GetAccordion();
			if(accordion != null && accordion.IsNavigationPaneSelectMode())
				RaiseItemChangedProcessing();
		}
		/// <summary>
		/// Only in unbound mode, with forceIfUnboundItem set so the filter check cannot block the
		/// notification.
		/// </summary>
		void OnViewModeChanged() {
			if(GetAccordion().Return(x => x.IsUnboundMode(), () => false))
				RaiseItemChangedProcessing(false, true);
		}
		/// <summary>
		/// Reports when the actual ShowInCollapsedMode is true and the item is filtered or
		/// forceIfUnboundItem is set (with no accordion that part counts as true); force bypasses
		/// both checks. No report is made while the accordion is expanded.
		/// </summary>
		void RaiseItemChangedProcessing(bool force = false, bool forceIfUnboundItem = false) {
			AccordionControl accordion = GetAccordion();
			bool raise = AccordionHelper.GetActualShowInCollapsedMode(this, accordion) && accordion.Return(x => x.IsUnboundItemFiltered(this) | forceIfUnboundItem, () => true);
			if((raise || force) && !IsAccordionExpanded)
				accordion.ItemChangedProcessing(this);
		}
		/// <summary>
		/// True when either a peek-form template or a selector is set.
		/// </summary>
		internal bool HasPeekFormTemplate {
			get { return GetPeekFormTemplate(this).ReturnSuccess() || GetPeekFormTemplateSelector(this).ReturnSuccess(); }
		}
		/// <summary>
		/// A direct template wins; otherwise the selector is asked with the item's DataContext, and
		/// the result is null when neither is set.
		/// </summary>
		internal DataTemplate GetActualPeekFormTemplate() {
			return GetPeekFormTemplate(this) ?? GetPeekFormTemplateSelector(this).With(x => x.SelectTemplate(DataContext, this));
		}
	}
}
