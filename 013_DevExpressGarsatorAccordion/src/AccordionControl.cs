/*
 * Implements a templated WPF accordion control that shows a hierarchy of items. The items come
 * either from its own Items collection (unbound mode) or from ItemsSource, with children found
 * through templates, a children selector or ChildrenPath. An AccordionDataController owns the
 * hierarchy, expand state and filter, while an AccordionView placed in a template presenter
 * renders the containers. Selection is mirrored between the control and the view, with lockers
 * stopping each side from echoing the other. When IsExpanded is false the content shrinks to a
 * list of collapsed items whose clicks open a popup or select items. In navigation pane mode the
 * root items move into an overflow control, only the selected root's branch is shown, and the
 * control also serves wrapped roots to a navigator host.
 */
using DevExpress.Data.Filtering;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI.ModuleInjection;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils.Design.DataAccess;
using DevExpress.Xpf.Accordion.Data;
using DevExpress.Xpf.Accordion.Native;
using DevExpress.Xpf.Accordion.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Bars.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors.Settings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
namespace DevExpress.Xpf.Accordion {
	/// <summary>
	/// Template parts are looked up by these names in OnApplyTemplate. The popup and expander parts
	/// are used right after lookup without a null check, so a custom template must supply them. The
	/// other parts are guarded with Do and may be absent.
	/// </summary>
	[LicenseProvider(typeof(DX_WPF_LicenseProvider))]
	[DXToolboxBrowsable(true), ContentProperty("Items")]
	[TemplatePart(Name = PART_ViewPresenter, Type = typeof(ContentPresenter))]
	[TemplatePart(Name = PART_AccordionPopup, Type = typeof(AccordionPopup))]
	[TemplatePart(Name = PART_CollapsedItemsSelector, Type = typeof(ListBoxEdit))]
	[TemplatePart(Name = PART_ContentContainer, Type = typeof(ContentControl))]
	[TemplatePart(Name = PART_ControlContentContainer, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = PART_PopupContentContainer, Type = typeof(ContentControl))]
	[TemplatePart(Name = PART_Expander, Type = typeof(AccordionViewExpander))]
	[TemplatePart(Name = PART_SearchControl, Type = typeof(AccordionSearchControl))]
	[TemplatePart(Name = PART_OverflowControl, Type = typeof(AccordionOverflowControl))]
	[DataAccessMetadata("All", SupportedProcessingModes = "Simple", Platform = "Wpf")]
	public class AccordionControl : Control, INavigatorClient, INotifyPropertyChanged {
		/// <summary>
		/// Part names shared by the TemplatePart attributes and the GetTemplateChild lookups, so
		/// renaming one means changing both.
		/// </summary>
		const string PART_ViewPresenter = "PART_ViewPresenter";
		const string PART_SearchControl = "PART_SearchControl";
		const string PART_OverflowControl = "PART_OverflowControl";
		const string PART_AccordionPopup = "PART_AccordionPopup";
		const string PART_CollapsedItemsSelector = "PART_CollapsedItemsSelector";
		const string PART_ContentContainer = "PART_ContentContainer";
		const string PART_ControlContentContainer = "PART_ControlContentContainer";
		const string PART_PopupContentContainer = "PART_PopupContentContainer";
		const string PART_Expander = "PART_Expander";
		/// <summary>
		/// These routed events are registered with the Direct strategy in the static constructor,
		/// so handlers must be attached to this control itself; the events do not bubble or tunnel.
		/// </summary>
		public static readonly RoutedEvent SelectedItemChangedEvent;
		public static readonly RoutedEvent ItemExpandedEvent;
		public static readonly RoutedEvent ItemCollapsedEvent;
		public static readonly RoutedEvent CustomItemFilterEvent;
		public static readonly RoutedEvent SelectedRootItemChangedEvent;
		public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty;
		public static readonly DependencyProperty VerticalScrollBarVisibilityProperty;
		public static readonly DependencyProperty ScrollBarModeProperty;
		/// <summary>
		/// These private properties exist only as binding targets. They are two-way bound to the
		/// collapsed items list box, the overflow control and the expander, so changes made inside
		/// those parts arrive here through property-changed callbacks.
		/// </summary>
		static readonly DependencyProperty SelectedCollapsedItemsProperty;
		static readonly DependencyProperty OverflowSelectedItemProperty;
		static readonly DependencyProperty IsContentCollapsedProperty;
		public static readonly DependencyProperty ItemsSourceProperty;
		public static readonly DependencyProperty ItemTemplateProperty;
		public static readonly DependencyProperty ItemTemplateSelectorProperty;
		public static readonly DependencyProperty ItemContainerStyleProperty;
		public static readonly DependencyProperty ItemContainerStyleSelectorProperty;
		public static readonly DependencyProperty DisplayMemberPathProperty;
		public static readonly DependencyProperty SelectedItemProperty;
		public static readonly DependencyProperty AllowAnimationProperty;
		public static readonly DependencyProperty AllowVirtualizationProperty;
		public static readonly DependencyProperty BringSelectedItemIntoViewProperty;
		public static readonly DependencyProperty ExpandModeProperty;
		public static readonly DependencyProperty SelectionModeProperty;
		public static readonly DependencyProperty SelectionUnitProperty;
		public static readonly DependencyProperty SubItemExpandButtonPositionProperty;
		public static readonly DependencyProperty RootItemExpandButtonPositionProperty;
		public static readonly DependencyProperty ExpandItemOnHeaderClickProperty;
		public static readonly DependencyProperty ChildrenSelectorProperty;
		public static readonly DependencyProperty ChildrenPathProperty;
		public static readonly DependencyProperty ExpandStoryboardProperty;
		public static readonly DependencyProperty CollapseStoryboardProperty;
		public static readonly DependencyProperty ShowSearchControlProperty;
		public static readonly DependencyProperty SearchControlFilterConditionProperty;
		public static readonly DependencyProperty SearchControlNullTextProperty;
		public static readonly DependencyProperty ExpandItemsOnFilteringProperty;
		public static readonly DependencyProperty ItemGlyphPositionProperty;
		public static readonly DependencyProperty AutoExpandAllItemsProperty;
		public static readonly DependencyProperty RootItemDisplayModeProperty;
		public static readonly DependencyProperty IsExpandedProperty;
		public static readonly DependencyProperty IsCollapseButtonVisibleProperty;
		public static readonly DependencyProperty CollapsePopupPlacementProperty;
		public static readonly DependencyProperty CollapsedItemDisplayModeProperty;
		public static readonly DependencyProperty CollapsedItemClickActionProperty;
		public static readonly DependencyProperty SummaryItemPositionProperty;
		public static readonly DependencyProperty SummaryItemHeaderProperty;
		public static readonly DependencyProperty SummaryItemGlyphProperty;
		public static readonly DependencyProperty ViewModeProperty;
		public static readonly DependencyProperty ActualViewModeProperty;
		/// <summary>
		/// Read-only key. ActualViewMode can differ from ViewMode because attaching as a navigator
		/// client forces navigation pane mode whatever ViewMode says.
		/// </summary>
		static readonly DependencyPropertyKey ActualViewModePropertyKey;
		public static readonly DependencyProperty IsExpandedViewProperty;
		static readonly DependencyPropertyKey IsExpandedViewPropertyKey;
		public static readonly DependencyProperty CompactNavigationProperty;
		public static readonly DependencyProperty AllowPopupMenuProperty;
		public static readonly DependencyProperty SelectedRootItemProperty;
		public static readonly DependencyProperty ShowHeaderProperty;
		public static readonly DependencyProperty ActualShowHeaderProperty;
		static readonly DependencyPropertyKey ActualShowHeaderPropertyKey;
		public static readonly DependencyProperty HeaderContentProperty;
		public static readonly DependencyProperty HeaderContentTemplateProperty;
		public static readonly DependencyProperty HeaderContentTemplateSelectorProperty;
		public static readonly DependencyProperty HeaderGlyphProperty;
		public static readonly DependencyProperty HeaderGlyphTemplateProperty;
		public static readonly DependencyProperty HeaderGlyphTemplateSelectorProperty;
		public static readonly DependencyProperty DefaultGlyphProperty;
		public static readonly DependencyProperty PeekFormShowDelayProperty;
		public static readonly DependencyProperty PeekFormHideDelayProperty;
		/// <summary>
		/// Replaced as a whole in UpdateDataController whenever the source, templates or children
		/// rules change; its event handlers are moved from the old instance to the new one.
		/// </summary>
		AccordionDataController dataController;
		/// <summary>
		/// Holds bring-into-view requests while the view presenter is null and runs them once the
		/// template supplies the presenter.
		/// </summary>
		readonly PostponedAction bringItemIntoView;
		internal readonly AccordionView View;
		ContentPresenter viewPresenter;
		/// <summary>
		/// Item list for unbound mode. Its change handler adds the view to the logical tree the
		/// first time items arrive.
		/// </summary>
		readonly ObservableCollection<object> itemsCore;
		AccordionPopup popup;
		AccordionViewExpander expander;
		/// <summary>
		/// A bare object used only as an identity marker for the summary entry in the collapsed
		/// items list, so it is always compared by reference.
		/// </summary>
		internal readonly object SummaryCollapsedItem;
		ListBoxEdit collapsedItemsSelector;
		ContentControl contentContainer;
		ContentControl popupContentContainer;
		/// <summary>
		/// Source of the collapsed items list box. It holds item containers plus the summary
		/// marker, and is emptied whenever the control expands again.
		/// </summary>
		ObservableCollection<object> collapsedItems;
		/// <summary>
		/// The collapsed item that opened the popup. ClosePopup removes it from the collapsed
		/// selection and OnPopupClosed resets it to null.
		/// </summary>
		object popupInitialItem;
		AccordionOverflowControl overflowControl;
		FrameworkElement controlContentContainer;
		/// <summary>
		/// Theme last seen by the theme-changed handler; theme events naming this same theme are
		/// ignored.
		/// </summary>
		string currentThemeName;
		readonly AccordionFilterProvider filterProvider;
		AccordionSearchControl searchControl;
		static AccordionControl() {
			SelectedItemChangedEvent = EventManager.RegisterRoutedEvent("SelectedItemChanged", RoutingStrategy.Direct, typeof(EventHandler<AccordionSelectedItemChangedEventArgs>), typeof(AccordionControl));
			ItemExpandedEvent = EventManager.RegisterRoutedEvent("ItemExpanded", RoutingStrategy.Direct, typeof(EventHandler<AccordionItemExpandedEventArgs>), typeof(AccordionControl));
			ItemCollapsedEvent = EventManager.RegisterRoutedEvent("ItemCollapsed", RoutingStrategy.Direct, typeof(EventHandler<AccordionItemCollapsedEventArgs>), typeof(AccordionControl));
			CustomItemFilterEvent = EventManager.RegisterRoutedEvent("CustomItemFilter", RoutingStrategy.Direct, typeof(EventHandler<AccordionCustomItemFilterEventArgs>), typeof(AccordionControl));
			SelectedRootItemChangedEvent = EventManager.RegisterRoutedEvent("SelectedRootItemChanged", RoutingStrategy.Direct, typeof(EventHandler<AccordionSelectedRootItemChangedEventArgs>), typeof(AccordionControl));
			// Reuses the ScrollViewer attached properties with new defaults for this control:
			// horizontal scrolling disabled and vertical scrolling automatic.
			HorizontalScrollBarVisibilityProperty = ScrollViewer.HorizontalScrollBarVisibilityProperty.AddOwner(typeof(AccordionControl), new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));
			VerticalScrollBarVisibilityProperty = ScrollViewer.VerticalScrollBarVisibilityProperty.AddOwner(typeof(AccordionControl), new FrameworkPropertyMetadata(ScrollBarVisibility.Auto));
			// The scroll bar mode is registered as inherited, so scroll viewers inside the
			// template follow the value set on the control.
			ScrollBarModeProperty = ScrollBarExtensions.ScrollBarModeProperty.AddOwner(typeof(AccordionControl), new FrameworkPropertyMetadata(ScrollBarMode.TouchOverlap, FrameworkPropertyMetadataOptions.Inherits));
			AccordionStrategyRegistrator.RegisterAccordionControlStrategy();
			// ItemsSource, ItemTemplate and ItemTemplateSelector all lead to OnItemsSourceChanged,
			// because the template decides how children are found. SelectedItem and
			// SelectedRootItem are coerced and bind two-way by default. ExpandMode resets expand
			// state when changed, and both selection settings revalidate the current selection.
			DependencyPropertyRegistrator<AccordionControl>.New()
			.OverrideDefaultStyleKey()
			.Register(x => x.ItemsSource, out ItemsSourceProperty, (IEnumerable)null, (d, e) => d.OnItemsSourceChanged())
			.Register(x => x.ItemTemplate, out ItemTemplateProperty, (DataTemplate)null, (d, e) => d.OnItemsSourceChanged())
			.Register(x => x.ItemTemplateSelector, out ItemTemplateSelectorProperty, (DataTemplateSelector)null, (d, e) => d.OnItemsSourceChanged())
			.Register(x => x.ItemContainerStyle, out ItemContainerStyleProperty, (Style)null)
			.Register(x => x.ItemContainerStyleSelector, out ItemContainerStyleSelectorProperty, (StyleSelector)null)
			.Register(x => x.DisplayMemberPath, out DisplayMemberPathProperty, (string)null)
			.Register(x => x.SelectedItem, out SelectedItemProperty, (object)null,
				(d, e) => d.OnSelectedItemChanged(e.OldValue), (d, v) => d.CoerceSelectedItem(v), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
			.Register(x => x.AllowAnimation, out AllowAnimationProperty, true)
			.Register(x => x.AllowVirtualization, out AllowVirtualizationProperty, false, d => d.OnAllowVirtualizationChanged())
			.Register(x => x.BringSelectedItemIntoView, out BringSelectedItemIntoViewProperty, true)
			.Register(x => x.ExpandMode, out ExpandModeProperty, ExpandMode.MultipleOrNone, (d, e) => d.ValidateExpandState(true))
			.Register(x => x.SelectionMode, out SelectionModeProperty, SelectionMode.Single, (d, e) => d.OnSelectionModeChanged())
			.Register(x => x.SelectionUnit, out SelectionUnitProperty, SelectionUnit.SubItemOrRootItem, (d, e) => d.OnSelectionModeChanged())
			.Register(x => x.SubItemExpandButtonPosition, out SubItemExpandButtonPositionProperty, ExpandButtonPosition.Left)
			.Register(x => x.RootItemExpandButtonPosition, out RootItemExpandButtonPositionProperty, ExpandButtonPosition.Right)
			.Register(x => x.ExpandItemOnHeaderClick, out ExpandItemOnHeaderClickProperty, true)
			.Register(x => x.ChildrenSelector, out ChildrenSelectorProperty, (IChildrenSelector)null, (d, e) => d.OnChildrenSelectorChanged())
			.Register(x => x.ChildrenPath, out ChildrenPathProperty, (string)null, (d, e) => d.OnChildrenSelectorChanged())
			.Register(x => x.ExpandStoryboard, out ExpandStoryboardProperty, (Storyboard)null)
			.Register(x => x.CollapseStoryboard, out CollapseStoryboardProperty, (Storyboard)null)
			.Register(x => x.ShowSearchControl, out ShowSearchControlProperty, false)
			.Register(x => x.SearchControlFilterCondition, out SearchControlFilterConditionProperty, FilterCondition.Contains, (d, e) => d.OnSearchControlFilterConditionChanged())
			.Register(x => x.SearchControlNullText, out SearchControlNullTextProperty, (string)null)
			.Register(x => x.ExpandItemsOnFiltering, out ExpandItemsOnFilteringProperty, true)
			.Register(x => x.ItemGlyphPosition, out ItemGlyphPositionProperty, GlyphPosition.Left)
			.Register(x => x.AutoExpandAllItems, out AutoExpandAllItemsProperty, false, d => d.OnAutoExpandAllItemsChanged())
			.Register(x => x.RootItemDisplayMode, out RootItemDisplayModeProperty, RootItemDisplayMode.Group, (d, e) => d.OnRootItemDisplayModeChanged())
			.Register(x => x.IsExpanded, out IsExpandedProperty, true, (d, e) => d.OnIsExpandedChanged(), (d, v) => d.CoerceIsExpanded(v))
			.Register(x => x.IsCollapseButtonVisible, out IsCollapseButtonVisibleProperty, false)
			.Register(x => x.CollapsePopupPlacement, out CollapsePopupPlacementProperty, CollapsePopupPlacement.Right)
			.Register(x => x.CollapsedItemDisplayMode, out CollapsedItemDisplayModeProperty, CollapsedItemDisplayMode.ContentAndGlyph)
			.Register(x => x.CollapsedItemClickAction, out CollapsedItemClickActionProperty, CollapsedItemClickAction.ShowItems, (d, e) => d.OnCollapsedItemClickActionChanged())
			.Register(x => x.SummaryItemPosition, out SummaryItemPositionProperty, SummaryItemPosition.Bottom, (d, e) => d.OnSummaryItemPositionChanged())
			.Register(x => x.SummaryItemHeader, out SummaryItemHeaderProperty, (object)"All Folders")
			.Register(x => x.SummaryItemGlyph, out SummaryItemGlyphProperty, (ImageSource)null)
			.Register(x => x.ViewMode, out ViewModeProperty, AccordionViewMode.Accordion, (d, e) => d.OnViewModeChanged())
			.RegisterReadOnly(x => x.ActualViewMode, out ActualViewModePropertyKey, out ActualViewModeProperty, AccordionViewMode.Accordion)
			.RegisterReadOnly(x => x.IsExpandedView, out IsExpandedViewPropertyKey, out IsExpandedViewProperty, true)
			.Register(x => x.CompactNavigation, out CompactNavigationProperty, true, (d, e) => d.OnCompactNavigationChanged(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
				.Register(x => x.AllowPopupMenu, out AllowPopupMenuProperty, true)
			.Register(x => x.SelectedRootItem, out SelectedRootItemProperty, (object)null,
				(d, e) => d.OnSelectedRootItemChanged(e.OldValue), (d, v) => d.CoerceSelectedRootItem(v), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
			.Register(x => x.ShowHeader, out ShowHeaderProperty, (bool?)null, (d, e) => d.UpdateActualShowHeader())
			.RegisterReadOnly(x => x.ActualShowHeader, out ActualShowHeaderPropertyKey, out ActualShowHeaderProperty, false)
			.Register(x => x.HeaderContent, out HeaderContentProperty, (object)"", (d, e) => d.UpdateActualShowHeader())
			.Register(x => x.HeaderContentTemplate, out HeaderContentTemplateProperty, (DataTemplate)null)
			.Register(x => x.HeaderContentTemplateSelector, out HeaderContentTemplateSelectorProperty, (DataTemplateSelector)null)
			.Register(x => x.HeaderGlyph, out HeaderGlyphProperty, (ImageSource)null, (d, e) => d.UpdateActualShowHeader())
			.Register(x => x.HeaderGlyphTemplate, out HeaderGlyphTemplateProperty, (DataTemplate)null)
			.Register(x => x.HeaderGlyphTemplateSelector, out HeaderGlyphTemplateSelectorProperty, (DataTemplateSelector)null)
			.Register(x => x.DefaultGlyph, out DefaultGlyphProperty, (ImageSource)null)
			.RegisterAttached(x => GetPeekFormShowDelay(x), out PeekFormShowDelayProperty, 700)
			.RegisterAttached(x => GetPeekFormHideDelay(x), out PeekFormHideDelayProperty, 400);
			// IsVirtualizing is coerced so that an explicitly set AllowVirtualization always wins
			// over a value given to the attached property directly.
			VirtualizingStackPanel.IsVirtualizingProperty.OverrideMetadata(typeof(AccordionControl), new FrameworkPropertyMetadata(false, null,
				(d, v) => ((AccordionControl)d).CoerceIsVirtualizing((bool)v)));
			// Ctrl+Tab navigation inside the control is turned off.
			KeyboardNavigation.ControlTabNavigationProperty.OverrideMetadata(typeof(AccordionControl), new FrameworkPropertyMetadata(KeyboardNavigationMode.None));
			// Mirrors the EditValue of the collapsed items list box; the callback finds the one
			// newly added item and reacts to it.
			SelectedCollapsedItemsProperty = DependencyProperty.Register("SelectedCollapsedItems", typeof(IList<object>), typeof(AccordionControl),
				new FrameworkPropertyMetadata(null,
				(d, e) => ((AccordionControl)d).OnSelectedCollapsedItemsChanged(e)));
			OverflowSelectedItemProperty = DependencyProperty.Register("OverflowSelectedItem", typeof(AccordionItem), typeof(AccordionControl),
				new FrameworkPropertyMetadata(null,
				(d, e) => ((AccordionControl)d).OnOverflowSelectedItemChanged()));
			// Mirrors the expander's own IsContentCollapsed, which may change later than
			// IsExpanded when the collapse is animated; its callback applies the collapsed or
			// expanded layout.
			IsContentCollapsedProperty = DependencyProperty.Register("IsContentCollapsed", typeof(bool), typeof(AccordionControl),
				new FrameworkPropertyMetadata(false,
					(d, e) => ((AccordionControl)d).IsContentCollapsedChanged(e.NewValue)));
		}
		public ScrollBarVisibility HorizontalScrollBarVisibility {
			get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
			set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
		}
		public ScrollBarVisibility VerticalScrollBarVisibility {
			get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
			set { SetValue(VerticalScrollBarVisibilityProperty, value); }
		}
		public ScrollBarMode ScrollBarMode {
			get { return (ScrollBarMode)GetValue(ScrollBarModeProperty); }
			set { SetValue(ScrollBarModeProperty, value); }
		}
		IList<object> SelectedCollapsedItems {
			get { return (IList<object>)GetValue(SelectedCollapsedItemsProperty); }
			set { SetValue(SelectedCollapsedItemsProperty, value); }
		}
		bool IsContentCollapsed {
			get { return (bool)GetValue(IsContentCollapsedProperty); }
			set { SetValue(IsContentCollapsedProperty, value); }
		}
		/// <summary>
		/// selectionLocker stops the view and the control from echoing selection back to each
		/// other. officeNavBarLocker blocks the navigator host from pushing selection back while
		/// root items are rebuilt. selectedRootItemLocker stops the overflow control from resetting
		/// SelectedRootItem while its source is cleared.
		/// </summary>
		Locker selectionLocker = new Locker();
		Locker officeNavBarLocker = new Locker();
		Locker selectedRootItemLocker = new Locker();
		/// <summary>
		/// True until the first Loaded event finishes. Compact navigation is applied on first load,
		/// and changes made before then are not applied separately.
		/// </summary>
		bool onStartup = true;
		/// <summary>
		/// Maximum number of visible root items set by a navigator host for the overflow control;
		/// -1 until a host sets it.
		/// </summary>
		internal int officeBarMaxVisibleItems = -1;
		/// <summary>
		/// Order matters here: the commands, postponed action, items collection and filter provider
		/// exist before the view is created and bound, and OnItemsSourceChanged then builds the
		/// first data controller and hands the view its source.
		/// </summary>
		public AccordionControl() {
			this._commands = new AccordionCommands(this);
			this.bringItemIntoView = new PostponedAction(() => ViewPresenter == null);
			this.itemsCore = new ObservableCollection<object>();
			this.itemsCore.CollectionChanged += ItemsCollectionChanged;
			this.filterProvider = new AccordionFilterProvider();
			this.filterProvider.FilterChanged += (_d, _e) => { UpdateFilterAndExpandState(); };
			this.menuAcions = new CustomizationActionsField(this, false);
			this.navigatorClientActions = new List<IBarManagerControllerAction>();
			View = CreateView();
			AccordionView.SetCurrentView(this, View);
			AccordionHelper.BindViewToAccordion(this, View);
			View.SelectedItemChanged += View_SelectedItemChanged;
			View.SetOwner(this);
			OnItemsSourceChanged();
			this.SummaryCollapsedItem = new object();
			this.Loaded += OnLoaded;
			this.Unloaded += OnUnloaded;
			this.collapsedItems = new ObservableCollection<object>();
			// Before a theme change in bound mode, the roots are saved and made visible, the
			// collapsed selection is recorded, and the collapsed and overflow sources are cleared,
			// since those lists hold containers that the new templates replace.
			ThemeManager.AddThemeChangingHandler(this, (s, e) => {
				if (e.ThemeName == this.currentThemeName || AccordionHelper.IsUnboundMode(this))
					return;
				SaveRootItems();
				SetRootItemsVisibility(ItemVisibilityMode.Visible);
				SaveCollapsedItems();
				ClearCollapsedAndOverflowSources();
			});
			// After the change, the saved collapsed items are brought into view on the dispatcher
			// so their containers are generated again under the new theme.
			ThemeManager.AddThemeChangedHandler(this, (s, e) => {
				if (e.ThemeName == this.currentThemeName || AccordionHelper.IsUnboundMode(this))
					return;
				PrepareUpdateCollapsedItemsOnThemeChanging();
				this.currentThemeName = e.ThemeName;
			});
		}
		/// <summary>
		/// Assigning SearchControl and ViewPresenter runs their change handlers, which move the
		/// search state and the view into the new template parts.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			SearchControl = (AccordionSearchControl)GetTemplateChild(PART_SearchControl);
			ViewPresenter = (ContentPresenter)GetTemplateChild(PART_ViewPresenter);
			UpdateTemplateParts();
			OnSummaryItemPositionChanged();
			// In unbound mode root containers exist only after loading, so a loaded control that
			// is templated again reapplies navigation pane mode here.
			if(IsNavigationPaneViewMode() && IsLoaded && AccordionHelper.IsUnboundMode(this)) {
				UpdateViewMode(AccordionViewMode.NavigationPane);
			}
			UpdateActualShowHeader();
		}
		/// <summary>
		/// Each part is unhooked from the previous template before the new one is bound, so
		/// templating again leaves no stale Closed handler or binding on old parts.
		/// </summary>
		void UpdateTemplateParts() {
			if(popup != null)
				popup.Closed -= OnPopupClosed;
			popup = (AccordionPopup)GetTemplateChild(PART_AccordionPopup);
			popup.Closed += OnPopupClosed;
			contentContainer = (ContentControl)GetTemplateChild(PART_ContentContainer);
			popupContentContainer = (ContentControl)GetTemplateChild(PART_PopupContentContainer);
			collapsedItemsSelector.Do(x => BindingOperations.ClearBinding(this, SelectedCollapsedItemsProperty));
			collapsedItemsSelector = (ListBoxEdit)GetTemplateChild(PART_CollapsedItemsSelector);
			collapsedItemsSelector.Do(x => SetBinding(SelectedCollapsedItemsProperty, new Binding(ListBoxEdit.EditValueProperty.Name) { Source = x, Mode = BindingMode.TwoWay }));
			// If the old overflow control had a source, that source is detached and later attached
			// to the new part, and the selected root's container is selected and expanded there.
			bool hasOverflowItemsSource = false;
			overflowControl.Do(x => {
				hasOverflowItemsSource = x.ItemsSource != null;
				BindingOperations.ClearBinding(this, OverflowSelectedItemProperty);
				if(hasOverflowItemsSource) {
					x.ItemsSource = null;
				}
			});
			overflowControl = (AccordionOverflowControl)GetTemplateChild(PART_OverflowControl);
			overflowControl.Do(x => {
				SetBinding(OverflowSelectedItemProperty, new Binding(AccordionOverflowControl.SelectedItemProperty.Name) { Source = x, Mode = BindingMode.TwoWay });
			});
			if(hasOverflowItemsSource) {
				ConnectOverflowItemsSource();
				UpdateOverflowSelectedItem(true);
			}
			BindingOperations.ClearBinding(this, IsContentCollapsedProperty);
			expander = (AccordionViewExpander)GetTemplateChild(PART_Expander);
			// The expander is synced with IsExpanded before IsContentCollapsed is bound to it, so
			// the binding's first transfer matches the current state.
			expander.IsExpanded = IsExpanded;
			expander.IsContentCollapsed = !IsExpanded;
			expander.Do(x => SetBinding(IsContentCollapsedProperty, new Binding(AccordionViewExpander.IsContentCollapsedProperty.Name) { Source = x, Mode = BindingMode.TwoWay }));
			controlContentContainer = (FrameworkElement)GetTemplateChild(PART_ControlContentContainer);
		}
		/// <summary>
		/// Declared unbound items and hierarchical templates are complete only after
		/// initialization, and IsDataControllerReady is false in unbound mode before it, so the
		/// data controller is rebuilt here when either case applies.
		/// </summary>
		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			bool updateItemsSource = this.ItemTemplate == null && this.ItemTemplateSelector == null && AccordionHelper.IsHierarchicalDataTemplateMode(this);
			if(updateItemsSource || AccordionHelper.IsUnboundMode(this)) {
				this.OnItemsSourceChanged();
			}
		}
		public event EventHandler<AccordionSelectedItemChangedEventArgs> SelectedItemChanged {
			add { AddHandler(SelectedItemChangedEvent, value); }
			remove { RemoveHandler(SelectedItemChangedEvent, value); }
		}
		public event EventHandler<AccordionItemExpandedEventArgs> ItemExpanded {
			add { AddHandler(ItemExpandedEvent, value); }
			remove { RemoveHandler(ItemExpandedEvent, value); }
		}
		public event EventHandler<AccordionItemCollapsedEventArgs> ItemCollapsed {
			add { AddHandler(ItemCollapsedEvent, value); }
			remove { RemoveHandler(ItemCollapsedEvent, value); }
		}
		public event EventHandler<AccordionCustomItemFilterEventArgs> CustomItemFilter {
			add { AddHandler(CustomItemFilterEvent, value); }
			remove { RemoveHandler(CustomItemFilterEvent, value); }
		}
		public event EventHandler<AccordionSelectedRootItemChangedEventArgs> SelectedRootItemChanged {
			add { AddHandler(SelectedRootItemChangedEvent, value); }
			remove { RemoveHandler(SelectedRootItemChangedEvent, value); }
		}
		readonly AccordionCommands _commands;
		public AccordionCommands Commands {
			get { return _commands; }
		}
		public ObservableCollection<object> Items {
			get { return itemsCore; }
		}
		/// <summary>
		/// Goes through SetIsExpanded so that single expand mode closes the other branches.
		/// </summary>
		public void ExpandItem(object item) {
			SetIsExpanded(item, true);
		}
		public void CollapseItem(object item) {
			SetIsExpanded(item, false);
		}
		/// <summary>
		/// In single expand mode only one branch may be open, so only the first filtered root with
		/// children is expanded, and only when no filtered root is already expanded.
		/// </summary>
		public void ExpandAll() {
			if(AccordionHelper.IsSingleExpandMode(this)) {
				ExpandFirstRootItem();
				return;
			}
			DataController.ExpandAll();
		}
		/// <summary>
		/// After collapsing everything, ValidateExpandState expands a root again if the mode
		/// requires one to stay open.
		/// </summary>
		public void CollapseAll() {
			DataController.CollapseAll();
			ValidateExpandState(false);
		}
		/// <summary>
		/// Queued until the view presenter exists; runs at once otherwise.
		/// </summary>
		public void BringItemIntoView(object item) {
			bringItemIntoView.PerformPostpone(() => View.BringItemIntoView(item));
		}
		/// <summary>
		/// Bound mode is always ready. Unbound mode waits for initialization so that items declared
		/// in markup are all present.
		/// </summary>
		bool IsDataControllerReady {
			get { return this.IsInitialized || !AccordionHelper.IsUnboundMode(this); }
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected AccordionDataController DataController {
			get { return this.dataController; }
		}
		ItemsControlSyncCollectionHelper syncHelper;
		/// <summary>
		/// Tears down the old sync helper and rebuilds the data controller. It then passes
		/// ItemsSource to the view and, when ready, syncs Items with the view and reapplies filter
		/// and expand state. The navigation pane callback is attached only after this rebuild.
		/// </summary>
		void OnItemsSourceChanged() {
			if(this.syncHelper != null) {
				this.syncHelper.UpdateBindableItemsCallback = null;
				this.syncHelper.Destroy();
				this.syncHelper = null;
			}
			UpdateDataController();
			View.ItemsSource = ItemsSource;
			if(IsDataControllerReady) {
				this.syncHelper = new ItemsControlSyncCollectionHelper(View, Items);
				UpdateFilterAndExpandState();
			}
			if (this.IsLoaded && this.ActualViewMode == AccordionViewMode.NavigationPane) {
				UpdateNavigationPaneItemsCore();
			}
			syncHelper.Do(x => x.UpdateBindableItemsCallback = UpdateNavigationPaneItems);
		}
		/// <summary>
		/// Roots are saved first when the control is collapsed in bound navigation pane mode, so
		/// ManageNavigationItems can expand them as their containers load. The overflow and
		/// navigator lists are then rebuilt from the current items.
		/// </summary>
		void UpdateNavigationPaneItemsCore() {
			if(CanSaveBoundRootItems()) {
				SaveRootItems();
			}
			OnSelectionModeChanged();
			ClearCollapsedAndOverflowSources();
			UpdateNavigationRootItems();
			if (!IsExpanded)
				OnSummaryItemPositionChanged();
		}
		/// <summary>
		/// Callback from the sync helper; a selected root that is no longer in the hierarchy is
		/// cleared.
		/// </summary>
		void UpdateNavigationPaneItems() {
			if (this.IsLoaded && this.ActualViewMode == AccordionViewMode.NavigationPane) {
				UpdateNavigationPaneItemsCore();
				if (!IsValidItem(SelectedRootItem)) {
					SelectedRootItem = null;
				}
			}
		}
		/// <summary>
		/// Handlers are removed and the old controller destroyed before the new one is created, so
		/// events from the old hierarchy no longer reach this control.
		/// </summary>
		void UpdateDataController() {
			if(dataController != null) {
				dataController.ItemExpandStateChanged -= DataController_ItemExpandStateChanged;
				dataController.HierarchyChanged -= DataController_HierarchyChanged;
				dataController.Destroy();
			}
			dataController = CreateDataController();
			dataController.ItemExpandStateChanged += DataController_ItemExpandStateChanged;
			dataController.HierarchyChanged += DataController_HierarchyChanged;
		}
		/// <summary>
		/// Refreshes the affected container and the highlighting of expanded roots before raising
		/// ItemExpanded or ItemCollapsed.
		/// </summary>
		void DataController_ItemExpandStateChanged(object sender, ItemExpandStateChangedEventArgs e) {
			UpdateItemContainer(e.Item);
			ValidateRootItemsHighlighting();
			if(e.IsExpanded)
				RaiseEvent(new AccordionItemExpandedEventArgs(this, e.Item));
			else
				RaiseEvent(new AccordionItemCollapsedEventArgs(this, e.Item));
		}
		/// <summary>
		/// When the filtered set changes while a filter is active, the view filter is run again; in
		/// bound mode a change at root level skips this step. Expand state is then revalidated
		/// without a reset and the view is told the hierarchy changed.
		/// </summary>
		void DataController_HierarchyChanged(object sender, HierarchyChangedEventArgs e) {
			if(e.FilteredItemsChanged && this.filterProvider.HasFilter) {
				if(AccordionHelper.IsUnboundMode(this) || !e.IsRootItemsChanged) {
					AccordionHelper.UpdateFilter(View, View.FilterPredicate);
				}
			}
			ValidateExpandState(false);
			View.OnHierarchyChanged();
		}
		/// <summary>
		/// The source stays null until IsDataControllerReady, giving an empty hierarchy. Unbound
		/// mode reads Items and bound mode reads ItemsSource.
		/// </summary>
		AccordionDataController CreateDataController() {
			IEnumerable source = null;
			if(IsDataControllerReady) {
				source = AccordionHelper.IsUnboundMode(this) ? (IEnumerable)Items : ItemsSource;
			}
			return new AccordionDataController(source, CreateGetChildrenFunc(), CreateGetDefaultExpandStateFunc());
		}
		/// <summary>
		/// Gives each item its first expand state. Unbound AccordionItems keep their own
		/// IsExpanded, and AutoExpandAllItems also expands any item with children. Example: with
		/// AutoExpandAllItems true a leaf gets false and a parent gets true; with it false only an
		/// item marked IsExpanded starts open.
		/// </summary>
		Func<object, bool, bool> CreateGetDefaultExpandStateFunc() {
			Func<bool, bool> getIsAutoExpanded = (bool hasChildren) => AutoExpandAllItems && hasChildren;
			if(AccordionHelper.IsUnboundMode(this)) {				
				return (object item, bool hasChildren) => {
					return (item as AccordionItem).Return(x => x.IsExpanded, () => false) || getIsAutoExpanded(hasChildren); };
			}
			return (object _item, bool hasChildren) => { return getIsAutoExpanded(hasChildren); };
		}
		/// <summary>
		/// Children lookup order: in unbound mode an AccordionItem gives its Items, or its
		/// ItemsSource when the item itself is bound; otherwise TryGetCustomChildren is tried, then
		/// the hierarchical template helper.
		/// </summary>
		Func<object, object, IEnumerable> CreateGetChildrenFunc() {
			HierarchicalDataTemplateHelper templateHelper = new HierarchicalDataTemplateHelper(this);
			return (object parent, object item) => {
				if(AccordionHelper.IsUnboundMode(this)) {
					AccordionItem accordionItem = item as AccordionItem;
					if(accordionItem != null) {
						return AccordionHelper.IsUnboundMode(accordionItem) ? (IEnumerable)accordionItem.Items : accordionItem.ItemsSource;
					}
				}
				IEnumerable a;
				if(AccordionHelper.TryGetCustomChildren(this, item, out a)) {
					return a;
				}
				return templateHelper.GetChildren(parent, item);
			};
		}
		/// <summary>
		/// Thin passthroughs to the data controller, used by containers and helpers for ancestry,
		/// expand state and depth (0 for roots).
		/// </summary>
		internal IEnumerable<object> GetAncestors(object item, bool includeSelf) {
			return dataController.GetAncestors(item, includeSelf);
		}
		internal bool GetIsExpanded(object item) {
			return dataController.GetIsExpanded(item);
		}
		internal int GetItemLevel(object item) {
			return dataController.GetItemLevel(item);
		}
		/// <summary>
		/// Setting a different presenter runs OnViewPresenterChanged; the same value does nothing.
		/// </summary>
		ContentPresenter ViewPresenter {
			get { return viewPresenter; }
			set {
				if(viewPresenter != value) {
					ContentPresenter prevValue = viewPresenter;
					viewPresenter = value;
					OnViewPresenterChanged(prevValue);
				}
			}
		}
		protected virtual AccordionView CreateView() {
			return new AccordionView();
		}
		/// <summary>
		/// The view can live in one presenter only, so it is removed from the old presenter first.
		/// Bring-into-view calls queued while no presenter existed run once the view is hosted.
		/// </summary>
		void OnViewPresenterChanged(ContentPresenter oldPresenter) {
			if(oldPresenter != null) {
				oldPresenter.Content = null;
			}
			if(ViewPresenter != null) {
				ViewPresenter.Content = View;
				bringItemIntoView.Perform();
			}
		}
		/// <summary>
		/// Items outside the hierarchy, including null, are ignored.
		/// </summary>
		void UpdateItemContainer(object item) {
			if(IsValidItem(item))
				View.UpdateContainer(item);
		}
		/// <summary>
		/// Only unbound mode needs the view in the logical tree, and CheckAddViewToLogicalTree adds
		/// it once.
		/// </summary>
		void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if(AccordionHelper.IsUnboundMode(this)) {
				CheckAddViewToLogicalTree();
			}
		}
		/// <summary>
		/// With reset true and single expand mode, everything is collapsed first. Single collapse
		/// mode then makes sure one root stays expanded, and highlighting of expanded roots is
		/// refreshed.
		/// </summary>
		void ValidateExpandState(bool reset) {
			if(reset && AccordionHelper.IsSingleExpandMode(this)) {
				CollapseAll();
			}
			if(AccordionHelper.IsSingleCollapseMode(this)) {
				ExpandFirstRootItem();
			}
			ValidateRootItemsHighlighting();
		}
		/// <summary>
		/// Only roots passing the filter count. Example: roots A (filtered out), B (no children)
		/// and C (children), none expanded: C is expanded. If any filtered root is already
		/// expanded, nothing changes.
		/// </summary>
		void ExpandFirstRootItem() {
			var filteredRootItems = dataController.RootItems.Where(x => dataController.GetIsFiltered(x));
			bool expandedItemFound = filteredRootItems.Where(x => dataController.GetIsExpanded(x)).Any();
			if(!expandedItemFound) {
				object rootItemToExpand = filteredRootItems.FirstOrDefault(x => dataController.HasChildren(x));
				rootItemToExpand.Do(x => SetIsExpanded(x, true));
			}
		}
		/// <summary>
		/// Refreshes the highlighting of expanded root containers, only in single collapse mode.
		/// </summary>
		void ValidateRootItemsHighlighting() {
			if(AccordionHelper.IsSingleCollapseMode(this))
				AccordionHelper.GetExpandedRootItems(dataController).ForEach(item => View.UpdateContainerHighlighting(item));
		}
		/// <summary>
		/// Expanding in single expand mode opens the item's branch through the helper so that other
		/// branches close; every other case goes straight to the data controller.
		/// </summary>
		internal void SetIsExpanded(object item, bool isExpanded) {
			if(isExpanded && AccordionHelper.IsSingleExpandMode(this)) {
				AccordionExpandHelper.ExpandSingleBranch(dataController, item);
				return;
			}
			dataController.SetIsExpanded(item, isExpanded, true);
		}
		/// <summary>
		/// False for null, unknown or childless items. In single collapse mode the last visible
		/// expanded root cannot be collapsed. Example: only B expanded: collapsing B gives false
		/// and collapsing anything else gives true; with A and B expanded, Skip(1).Any() is true so
		/// either may collapse.
		/// </summary>
		internal bool CanSetIsExpanded(object item, bool isExpanded) {
			if(item == null || !IsValidItem(item) || !dataController.HasChildren(item))
				return false;
			if(AccordionHelper.IsSingleCollapseMode(this) && !isExpanded) {
				var expandedItems = AccordionHelper.GetExpandedRootItems(dataController).Where(x => dataController.GetIsFiltered(x));
				return expandedItems.Skip(1).Any() || expandedItems.SingleOrDefault() != item;
			}
			return true;
		}
		/// <summary>
		/// Runs only when not already inside a control-driven selection change, so a value the
		/// control pushed to the view is not echoed back. The view's item must also pass
		/// CanSelectItem.
		/// </summary>
		void View_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			selectionLocker.DoLockedActionIfNotLocked(() => {
				if(SelectedItem != View.SelectedItem && CanSelectItem(View.SelectedItem)) {
					SetCurrentValue(SelectedItemProperty, View.SelectedItem);
				}
			});
		}
		/// <summary>
		/// Containers are refreshed only for changes not started from inside the locker. In
		/// non-virtualized mode the view's selection locker is locked before bringing the item into
		/// view. raiseChangedEvent is false when UpdateFilter re-runs this for an unchanged
		/// selection.
		/// </summary>
		void OnSelectedItemChanged(object oldSelectedItem, bool raiseChangedEvent = true) {
			bool raiseUpdate = !selectionLocker.IsLocked;
			selectionLocker.DoLockedAction(() => {
				if(raiseUpdate) {
					UpdateItemContainer(oldSelectedItem);
					UpdateItemContainer(SelectedItem);
				}
			});
			if(BringSelectedItemIntoView && CanFocusItem(SelectedItem)) {
				if(!VirtualizingPanel.GetIsVirtualizing(this))
					View.selectionLocker.Lock();
				BringItemIntoView(SelectedItem);
			}
			if(raiseChangedEvent)
				RaiseEvent(new AccordionSelectedItemChangedEventArgs(this, oldSelectedItem, SelectedItem));
			// In select mode while collapsed, the old item is swapped out of the collapsed
			// selection and the new one swapped in.
			if (this.CollapsedItemClickAction == CollapsedItemClickAction.Select && !IsExpanded) {
				SelectedCollapsedItems = AccordionHelper.CreateCollectionWithoutItem(SelectedCollapsedItems, oldSelectedItem, this);
				SelectedCollapsedItems = AccordionHelper.CreateCollectionWithNewAccordionItem(SelectedCollapsedItems, collapsedItems, SelectedItem, this);
			}
			UpdateRootItemOnSelectedItemChanged();
		}
		/// <summary>
		/// SelectionMode None forces null; a value that CanSelectItem refuses keeps the current
		/// selection instead of clearing it.
		/// </summary>
		object CoerceSelectedItem(object newValue) {
			if(SelectionMode == SelectionMode.None) {
				return null;
			}
			if(CanSelectItem(newValue)) {
				return newValue;
			}
			return SelectedItem;
		}
		/// <summary>
		/// Clears the selection when the current item is no longer selectable under the new mode,
		/// unit or root display mode.
		/// </summary>
		void OnSelectionModeChanged() {
			if(!CanSelectItem(SelectedItem)) {
				SetCurrentValue(SelectedItemProperty, null);
			}
		}
		internal bool GetIsSelected(object item) {
			return item == SelectedItem;
		}
		/// <summary>
		/// The only refused case is: actual unit SubItem, roots shown as groups, and a valid item
		/// at level 0. Items not in the hierarchy pass this check, and SelectionMode None refuses
		/// everything.
		/// </summary>
		internal bool CanSelectItem(object item) {
			if(SelectionMode == SelectionMode.None)
				return false;
			return AccordionHelper.GetActualSelectionUnit(this) != SelectionUnit.SubItem || RootItemDisplayMode != RootItemDisplayMode.Group || !IsValidItem(item) || dataController.GetItemLevel(item) != 0;
		}
		/// <summary>
		/// An item can take focus only if it is in the hierarchy, passes the filter and can be
		/// selected.
		/// </summary>
		bool CanFocusItem(object item) {
			return IsValidItem(item) && dataController.GetIsFiltered(item) && CanSelectItem(item);
		}
		/// <summary>
		/// Root element whose events Subscribe hooked; it is kept so that Unsubscribe removes
		/// handlers from that same element even after the tree has changed.
		/// </summary>
		UIElement Root { get; set; }
		UIElement GetRootElement() {
			return LayoutHelper.GetRoot(this);
		}
		/// <summary>
		/// Hooks window events and attaches both list sources. Compact state is applied on first
		/// load and navigation pane mode entered if requested; after that, bound roots are saved
		/// when the control is collapsed.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {
			Subscribe();
			ConnectCollapsedItemsSource();
			ConnectOverflowItemsSource();
			if(onStartup) {
				SetInterfaceCompact();
			}
			if(IsNavigationPaneViewMode())
				UpdateViewMode(AccordionViewMode.NavigationPane);
			onStartup = false;
			if(CanSaveBoundRootItems())
				SaveRootItems();
		}
		/// <summary>
		/// Detaches both list sources so the parts release their items while the control is out of
		/// the tree.
		/// </summary>
		void OnUnloaded(object sender, RoutedEventArgs e) {
			Unsubscribe();
			DisconnectCollapsedAndOverflowSources();
		}
		/// <summary>
		/// Unsubscribes first so that repeated Loaded events never register handlers twice.
		/// </summary>
		void Subscribe() {
			Unsubscribe();
			UIElement root = GetRootElement();
			Root = root;
			if(root == null) return;
			Window window = root as Window;
			if(window != null) {
				window.Activated += ClosePopupOnWindowAction;
				window.Deactivated += ClosePopupOnWindowAction;
				window.StateChanged += ClosePopupOnWindowAction;
				window.SizeChanged += ClosePopupOnWindowAction;
				window.LocationChanged += ClosePopupOnWindowAction;
			}
			// handledEventsToo is true, so clicks anywhere under the root reach ClickOnElement
			// even when another element already handled them.
			root.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(ClickOnElement), true);
		}
		void Unsubscribe() {
			UIElement root = Root;
			Root = null;
			if(root == null) return;
			Window window = root as Window;
			if(window != null) {
				window.Activated -= ClosePopupOnWindowAction;
				window.Deactivated -= ClosePopupOnWindowAction;
				window.StateChanged -= ClosePopupOnWindowAction;
				window.SizeChanged -= ClosePopupOnWindowAction;
				window.LocationChanged -= ClosePopupOnWindowAction;
			}
			root.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(ClickOnElement));
		}
		/// <summary>
		/// Activating, deactivating, resizing, moving or changing the state of the window closes
		/// the popup while the control is collapsed.
		/// </summary>
		void ClosePopupOnWindowAction(object sender, EventArgs e) {
			if(popup != null && !IsExpanded)
				ClosePopup();
		}
		/// <summary>
		/// The content is moved from the inline container into the popup before the popup opens;
		/// OnPopupClosed moves it back.
		/// </summary>
		void OpenPopup(object initialItem) {
			this.popupInitialItem = initialItem;
			AccordionHelper.MoveContent(contentContainer, popupContentContainer);
			popup.UpdateSizeAndOffset();
			popup.IsOpen = true;
		}
		/// <summary>
		/// Removes the item that opened the popup from the collapsed selection, then closes the
		/// popup if the part exists.
		/// </summary>
		public void ClosePopup() {
			if (this.itemsCore != null) {
				SelectedCollapsedItems = AccordionHelper.CreateCollectionWithoutItem(SelectedCollapsedItems, this.popupInitialItem, this);
			}
			popup.Do(x => {
				x.IsOpen = false;
			});
		}
		void OnPopupClosed(object sender, EventArgs e) {
			AccordionHelper.MoveContent(popupContentContainer, contentContainer);
			this.popupInitialItem = null;
		}
		/// <summary>
		/// Skipped in virtualizing mode and, outside design mode, for containers not in the visual
		/// tree. On load a container goes to ManageNavigationItems. Otherwise its place in the
		/// collapsed list is updated and the collapsed selection is adjusted.
		/// </summary>
		internal void ItemChangedProcessing(AccordionItem item, bool onLoaded = false) {
			if(VirtualizingPanel.GetIsVirtualizing(this) || (!POCOViewModelExtensions.IsInDesignMode(this) && !item.IsInVisualTree())) {
				return;
			}
			if(onLoaded) {
				ManageNavigationItems(item);
			}
			else {
				// forceRemoveItem is true when the select-mode helper returns false, or in
				// navigation pane show-items mode for any item below root level.
				bool forceRemoveItem = (AccordionHelper.KeepItemOnNavigationPaneSelectMode(item, this, this.dataController) == false) ||
					(((AccordionHelper.IsNavigationPaneShowItemsMode(this) && item.ItemLevel > 0)));
				AccordionHelper.UpdateColapsedItemPosition(collapsedItems, item, this, forceRemoveItem);
				ConnectCollapsedItemsSource();
				RemoveSelectedCollapsedItemOnSelectMode(item, forceRemoveItem);
				AddSelectedCollapsedItemOnSelectMode();
			}
		}
		/// <summary>
		/// With animation on a loaded control, the layout change waits for the expander to report
		/// IsContentCollapsed. Otherwise, if IsContentCollapsed is still equal to IsExpanded (out
		/// of sync), setting it triggers its callback, which applies the change; ChangeExpandView
		/// runs directly only when the two already agree.
		/// </summary>
		void OnIsExpandedChanged() {
			expander.Do(x => x.IsExpanded = IsExpanded);
			if(AllowAnimation && IsLoaded)
				return;
			if(IsContentCollapsed == IsExpanded) {
				IsContentCollapsed = !IsExpanded;
				return;
			}
			ChangeExpandView();
		}
		void IsContentCollapsedChanged(object newValue) {
			ChangeExpandView();
		}
		/// <summary>
		/// Expanding clears the collapsed list and selection and, outside navigation pane mode,
		/// shows all roots again. Collapsing lifts the width limit, places the summary item,
		/// reattaches the list and restores the collapsed selection.
		/// </summary>
		void ChangeExpandView() {
			IsExpandedView = IsExpanded;
			if(IsExpanded) {
				ClearCollapsedItemsSource();
				SelectedCollapsedItems = null;
				if(ActualViewMode != AccordionViewMode.NavigationPane) {
					SetRootItemsVisibility(ItemVisibilityMode.Visible);
				}
			}
			else {
				RemoveRestrictionOfMaxWidth();
				AccordionHelper.UpdateSummaryItemPosition(collapsedItems, SummaryCollapsedItem, this);
				ConnectCollapsedItemsSource();
				AddSelectedCollapsedItemOnSelectMode();
			}
		}
		/// <summary>
		/// When collapsing with animation on a loaded control, the content's MaxWidth is pinned to
		/// its current width; any other change removes that limit.
		/// </summary>
		bool CoerceIsExpanded(bool newValue) {
			if(newValue != IsExpanded && !newValue && AllowAnimation && IsLoaded) {
				RestrictContentMaxWidth();
			}
			else {
				RemoveRestrictionOfMaxWidth();
			}
			return newValue;
		}
		/// <summary>
		/// Moves the summary marker within the collapsed list and reattaches the list to the
		/// selector.
		/// </summary>
		void OnSummaryItemPositionChanged() {
			AccordionHelper.UpdateSummaryItemPosition(collapsedItems, SummaryCollapsedItem, this);
			ConnectCollapsedItemsSource();
		}
		/// <summary>
		/// In navigation pane mode the collapsed list is rebuilt from just the summary item.
		/// Switching to show-items mode drops the collapsed selection, while select mode restores
		/// the selected item into it.
		/// </summary>
		void OnCollapsedItemClickActionChanged() {
			if (ActualViewMode == AccordionViewMode.NavigationPane) {
				collapsedItems.Clear();
				AccordionHelper.UpdateSummaryItemPosition(collapsedItems, SummaryCollapsedItem, this);
			}
			AccordionHelper.SetSingleCollapsedItem(collapsedItems, this);
			if(this.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
				SelectedCollapsedItems = null;
			}
			else {
				AddSelectedCollapsedItemOnSelectMode();
			}
		}
		/// <summary>
		/// Adds the current SelectedItem's entry to the collapsed selection, only in select mode.
		/// </summary>
		void AddSelectedCollapsedItemOnSelectMode() {
			if(this.CollapsedItemClickAction == CollapsedItemClickAction.Select) {
				SelectedCollapsedItems = AccordionHelper.CreateCollectionWithNewAccordionItem(SelectedCollapsedItems, collapsedItems, SelectedItem, this);
			}
		}
		/// <summary>
		/// In select mode the item leaves the collapsed selection when forced or when it is no
		/// longer shown in collapsed mode.
		/// </summary>
		void RemoveSelectedCollapsedItemOnSelectMode(AccordionItem removedItem, bool forceRemoveItem = false) {
			if(this.CollapsedItemClickAction == CollapsedItemClickAction.Select) {
				if (forceRemoveItem || !AccordionHelper.GetActualShowInCollapsedMode(removedItem, this)) {
					SelectedCollapsedItems = AccordionHelper.CreateCollectionWithoutItem(SelectedCollapsedItems, removedItem, this);
				}
			}
		}
		/// <summary>
		/// Acts only on the single item added by this change. The summary item in accordion mode
		/// shows all roots; in show-items mode the clicked root alone is shown, the selection is
		/// reset to just that item on the dispatcher, and the popup opens. In select mode a
		/// non-summary item is selected on the dispatcher, and the summary item opens the popup.
		/// </summary>
		void OnSelectedCollapsedItemsChanged(DependencyPropertyChangedEventArgs e) {
			AccordionHelper.GetAddedItem(e.OldValue as IList<object>, e.NewValue as IList<object>).Do(item => {
				if(AccordionHelper.IsSummaryItem(item, this) && ActualViewMode == AccordionViewMode.Accordion) {
					SetRootItemsVisibility(ItemVisibilityMode.Visible);
				}
				else if(this.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
					ShowSingleRootItemContent(item);
				}
				if(this.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
					Dispatcher.BeginInvoke(new Action(() => SelectedCollapsedItems = (item.YieldToArray()).ToList()));
				}
				if(this.CollapsedItemClickAction == CollapsedItemClickAction.Select && !AccordionHelper.IsSummaryItem(item, this)) {
					Dispatcher.BeginInvoke(new Action(() => ((AccordionItem)item).IsSelected = true));
				}
				if (this.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems || AccordionHelper.IsSummaryItem(item, this)) {
					OpenPopup(item);
				}
			});
		}
		/// <summary>
		/// Clicks inside the popup content are ignored here; a click that hits no collapsed item
		/// closes the popup.
		/// </summary>
		void ClickOnElement(object sender, MouseButtonEventArgs e) {
			UIElement originalSourceElement = e.OriginalSource as UIElement;
			if(IsCollapsedPanelElement(originalSourceElement)) {
				return;
			}
			ListBoxEditItem parentItem = null;
			object clickedItem = AccordionHelper.GetClickedItem(this.collapsedItemsSelector, originalSourceElement, out parentItem);
			if(clickedItem == null) {
				ClosePopup();
				return;
			}
			AccordionItem accordionItem = clickedItem as AccordionItem;
			// Clicking an already selected collapsed item clears popupInitialItem so that
			// ClosePopup does not deselect it, except in select mode when the summary item is
			// selected and a different item is clicked.
			if(AccordionHelper.SelectedItemsContainsItem(SelectedCollapsedItems, clickedItem)) {
				if(this.CollapsedItemClickAction != CollapsedItemClickAction.Select || 
					!AccordionHelper.SelectedItemsContainsItem(SelectedCollapsedItems, SummaryCollapsedItem) || 
					clickedItem == SummaryCollapsedItem) {
					this.popupInitialItem = null;
				}
			}
			// The popup closes in select mode, on a second click of a selected item, or when the
			// helper allows closing on an unselected item.
			if (this.CollapsedItemClickAction == CollapsedItemClickAction.Select || 
				AccordionHelper.SelectedItemsContainsItem(SelectedCollapsedItems, clickedItem) ||
				AccordionHelper.CanClosePopupOnUnselectedItemClick(accordionItem, this.CollapsedItemClickAction, 0)) {
				ClosePopup();
			}
			// In select mode the click may be marked handled and the list item focused, as
			// HandleClickOnSelectMode decides, and the item's command then runs.
			if(this.CollapsedItemClickAction == CollapsedItemClickAction.Select) {
				HandleClickOnSelectMode(clickedItem, () => {
					e.Handled = true;
					parentItem.Focus();
				});
				accordionItem.Do(x => x.ExecuteCommand());
			}
			else {
				HandleClickOnShowItemsMode(accordionItem, () => { e.Handled = true; });
			}
		}
		/// <summary>
		/// For non-summary items, the click is handled when the item is already in the collapsed
		/// selection or its data item cannot be selected.
		/// </summary>
		void HandleClickOnSelectMode(object clickedItem, Action handledAction) {
			if(!AccordionHelper.IsSummaryItem(clickedItem, this)) {
				if(AccordionHelper.SelectedItemsContainsItem(SelectedCollapsedItems, clickedItem) ||
					!CanSelectItem(AccordionHelper.GetItemFromContainer((AccordionItem)clickedItem)))
					handledAction();
			}
		}
		/// <summary>
		/// In show-items mode, a click on an item without children or below root level is marked
		/// handled and true is returned; otherwise false.
		/// </summary>
		bool HandleClickOnShowItemsMode(AccordionItem clickedItem, Action handledAction) {
			if(clickedItem != null) {
				if(!clickedItem.HasItems || clickedItem.ItemLevel != 0) {
					handledAction();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// True when the clicked element lies inside the popup's content container.
		/// </summary>
		bool IsCollapsedPanelElement(UIElement clickedElement) {
			return LayoutHelper.IsChildElement(popupContentContainer, clickedElement);
		}
		void ConnectCollapsedItemsSource() {
			collapsedItemsSelector.Do(x => x.ItemsSource = collapsedItems);
		}
		void ConnectOverflowItemsSource() {
			overflowControl.Do(x => x.ItemsSource = overflowItems);
		}
		void DisconnectCollapsedAndOverflowSources() {
			collapsedItemsSelector.Do(x => x.ItemsSource = null);
			overflowControl.Do(x => x.ItemsSource = null);
		}
		/// <summary>
		/// Clears both the collapsed list and the overflow list; the overflow part is cleared under
		/// selectedRootItemLocker.
		/// </summary>
		void ClearCollapsedAndOverflowSources() {
			ClearCollapsedItemsSource();
			ClearOverflowItemsSource();
		}
		/// <summary>
		/// Empties the collapsed list and the current collapsed selection in place, then detaches
		/// the list from the selector.
		/// </summary>
		void ClearCollapsedItemsSource() {
			collapsedItems.Clear();
			SelectedCollapsedItems.Do(x => x.Clear());
			collapsedItemsSelector.Do(x => x.ItemsSource = null);
		}
		/// <summary>
		/// Applies one visibility mode to every root container and tells the view whether a single
		/// root is being shown alone.
		/// </summary>
		void SetRootItemsVisibility(ItemVisibilityMode mode, bool isSingleRootItemViewMode = false) {
			AccordionHelper.DoOnRootContainers(this.dataController, View, container => container.SetItemVisibilityMode(mode));
			View.SetIsSingleRootItemViewMode(isSingleRootItemViewMode);
		}
		/// <summary>
		/// Compares the item with each root container by reference, so the item passed in must be a
		/// container. Matching roots show their sub items alone and all other roots collapse.
		/// </summary>
		void ShowSingleRootItemContent(object item) {
			AccordionHelper.DoOnRootContainers(this.dataController, View, container => {
				if(item == container) {
					container.SetItemVisibilityMode(ItemVisibilityMode.ShowSubItems);
					View.SetIsSingleRootItemViewMode(true);
				}
				else {
					container.SetItemVisibilityMode(ItemVisibilityMode.Collapsed);
				}
			});
		}
		List<object> savedCollapsedItems;
		/// <summary>
		/// Show-items mode keeps nothing. Otherwise the data items behind non-summary containers
		/// are saved, skipping containers that resolve to UnsetValue.
		/// </summary>
		void SaveCollapsedItems() {
			if(this.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
				this.savedCollapsedItems = null;
				return;
			}
			this.savedCollapsedItems = this.collapsedItems.Where(x => !AccordionHelper.IsSummaryItem(x, this)).Select(x => AccordionHelper.GetItemFromContainer((AccordionItem)x))
				.Where(x => x != DependencyProperty.UnsetValue).ToList();
		}
		/// <summary>
		/// Runs on the dispatcher after the theme change so that the new containers exist before
		/// the saved items are brought into view.
		/// </summary>
		void PrepareUpdateCollapsedItemsOnThemeChanging() {
			Dispatcher.BeginInvoke(new Action(() => {
				savedCollapsedItems.Do(items => items.ForEach(x => BringItemIntoView(x)));
			}));
		}
		/// <summary>
		/// Bound roots are saved only while the control is collapsed (Visibility.Collapsed) in
		/// navigation pane mode.
		/// </summary>
		bool CanSaveBoundRootItems() {
			return this.Visibility == Visibility.Collapsed && !AccordionHelper.IsUnboundMode(this) && this.ActualViewMode == AccordionViewMode.NavigationPane;
		}
		/// <summary>
		/// Pins MaxWidth of the content container to its current width; RemoveRestrictionOfMaxWidth
		/// clears that value.
		/// </summary>
		void RestrictContentMaxWidth() {
			this.controlContentContainer.Do(x => x.SetValue(MaxWidthProperty, x.ActualWidth));
		}
		void RemoveRestrictionOfMaxWidth() {
			this.controlContentContainer.Do(x => x.ClearValue(MaxWidthProperty));
		}
		readonly CustomizationActionsField menuAcions;
		public ObservableCollection<IControllerAction> PopupMenuActions {
			get { return menuAcions.Value; }
		}
		/// <summary>
		/// Runs the popup menu actions against the given element.
		/// </summary>
		protected internal void ExecutePopupMenuActions(DependencyObject context) {
			this.menuAcions.Execute(context);
		}
		/// <summary>
		/// Ignored while attached as a navigator client, which forces navigation pane mode. A real
		/// mode change clears the search text and forces the filter reset.
		/// </summary>
		void OnViewModeChanged() {
			if(isAttachedClient) {
				return;
			}
			if(ViewMode != ActualViewMode) {
				ClearSearchTextAndResetFilter(true);
			}
			UpdateViewMode(ViewMode);
		}
		/// <summary>
		/// Revalidates selection and clears the overflow list before the mode-specific layout.
		/// Accordion mode shows all roots and the summary item; navigation pane mode rebuilds the
		/// root lists and places the summary item only while collapsed.
		/// </summary>
		void UpdateViewMode(AccordionViewMode viewMode) {
			ActualViewMode = viewMode;
			OnSelectionModeChanged();
			ClearOverflowItemsSource();
			if(ActualViewMode != AccordionViewMode.NavigationPane) {
				SetRootItemsVisibility(ItemVisibilityMode.Visible);
				OnSummaryItemPositionChanged();
			}
			else {
				UpdateNavigationRootItems();
				if(!IsExpanded)
					OnSummaryItemPositionChanged();
			}
		}
		/// <summary>
		/// Each saved root is expanded (outside design mode) and removed from the saved list as its
		/// container loads. When the last one arrives, the navigation lists are rebuilt once and
		/// the saved list is dropped.
		/// </summary>
		void ManageNavigationItems(AccordionItem newItem) {
			if(!IsLoaded || ActualViewMode != AccordionViewMode.NavigationPane || savedRootItems == null) {
				return;
			}
			object item = AccordionHelper.GetItemFromContainer(newItem);
			if(!POCOViewModelExtensions.IsInDesignMode(this)) {
				ExpandItem(item);
			}
			savedRootItems.Remove(item);
			if(!savedRootItems.Any()) {
				UpdateNavigationRootItems();
				savedRootItems = null;
			}
		}
		List<object> savedRootItems;
		/// <summary>
		/// Records the current roots only in navigation pane mode on a loaded control.
		/// </summary>
		void SaveRootItems() {
			if(ActualViewMode != AccordionViewMode.NavigationPane || !IsLoaded)
				return;
			savedRootItems = dataController.RootItems.ToList();
		}
		void ClearOverflowItemsSource() {
			selectedRootItemLocker.DoLockedAction(() => {
				overflowControl.Do(x => x.ItemsSource = null);
				navigationItems.ForEach(x => ((AccordionItemWrapper)x).ClearItemBindings());
				navigationItems.Do(x => x.Clear());
			});
		}
		/// <summary>
		/// Builds overflowItems from the actual containers of Items and wraps each one for the
		/// navigator host. The navigator list is replaced and notifications raised only when the
		/// overflow part exists; on startup the selected root is first derived from SelectedItem.
		/// </summary>
		void UpdateNavigationRootItems() {
			overflowItems = null;
			IEnumerable<INavigationItem> items = null;
			overflowControl.Do(y => {
				overflowItems = Items.Select(x => View.GetActualContainer(x)).ToList();
				items = overflowItems.Select(x => new AccordionItemWrapper(x)).Cast<INavigationItem>();
				y.ItemsSource = overflowItems;
			});
			if(items != null) {
				navigationItems.Do(x => x.CollectionChanged -= OnNavigationItemsCollectionChanged);
				navigationItems = new ObservableCollection<INavigationItem>(items);
				navigationItems.CollectionChanged += OnNavigationItemsCollectionChanged;
				officeNavBarLocker.DoLockedAction(() => {
					RaisePropertyChanged("Items");
					if(onStartup) {
						UpdateRootItemOnSelectedItemChanged();
					}
					UpdateOverflowSelectedItem();
					// With no valid selected root, all root containers collapse so no branch is
					// shown.
					if(!IsValidItem(SelectedRootItem)) {
						SetRootItemsVisibility(ItemVisibilityMode.Collapsed);
					}
					RaisePropertyChanged("SelectedItem");
				});
			}
			overflowControl.Do(x => x.UpdatePopupMenuButtonEnabled());
		}
		/// <summary>
		/// Rebuilds overflowItems from the wrappers when the navigator host edits or reorders the
		/// list; a reset that leaves it empty is ignored.
		/// </summary>
		void OnNavigationItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if(e.Action == NotifyCollectionChangedAction.Reset && !navigationItems.Any()) {
				return;
			}
			overflowItems = navigationItems.Select(x => ((AccordionItemWrapper)x).wrappedItem).ToList();
			ConnectOverflowItemsSource();
		}
		/// <summary>
		/// The first element of GetAncestors with includeSelf true is the root of the item's
		/// branch, which becomes SelectedRootItem in navigation pane mode.
		/// </summary>
		void UpdateRootItemOnSelectedItemChanged() {
			if(ActualViewMode != AccordionViewMode.NavigationPane || !IsValidItem(SelectedItem))
				return;
			SelectedRootItem = dataController.GetAncestors(SelectedItem, true).First();
		}
		/// <summary>
		/// A valid item below level 0 is refused and the current root kept. In navigation pane mode
		/// a different root clears the search text and the filter first.
		/// </summary>
		object CoerceSelectedRootItem(object newValue) {
			if(IsValidItem(newValue) && dataController.GetItemLevel(newValue) != 0) {
				return SelectedRootItem;
			}
			if(ActualViewMode == AccordionViewMode.NavigationPane && newValue != SelectedRootItem) {
				ClearSearchTextAndResetFilter();
			}
			return newValue;
		}
		/// <summary>
		/// In navigation pane mode the overflow selection follows the new root, and collapsed
		/// entries from the old root's branch are removed.
		/// </summary>
		void OnSelectedRootItemChanged(object oldValue) {
			if(ActualViewMode == AccordionViewMode.NavigationPane) {
				UpdateOverflowSelectedItem();
				RemoveUnboundCollapsedItems(oldValue);
			}
			RaiseEvent(new AccordionSelectedRootItemChangedEventArgs(this, oldValue, SelectedRootItem));
		}
		/// <summary>
		/// overflowItems is the source of the overflow control; compact holds the compact state
		/// exposed to the navigator host.
		/// </summary>
		List<AccordionItem> overflowItems;
		bool compact;
		void OnCompactNavigationChanged() {
			if(!onStartup) {
				SetInterfaceCompact();
			}
		}
		/// <summary>
		/// Copies CompactNavigation into compact and notifies the navigator host.
		/// </summary>
		void SetInterfaceCompact() {
			this.compact = CompactNavigation;
			RaisePropertyChanged("Compact");
		}
		/// <summary>
		/// Selects the selected root's container in the overflow control; with expandItem true that
		/// container is also expanded.
		/// </summary>
		void UpdateOverflowSelectedItem(bool expandItem = false) {
			AccordionItem selectedItemContainer = View.Return(x => x.GetActualContainer(SelectedRootItem), () => null);
			this.overflowControl.Do(x => x.SelectItemCommand.Execute(selectedItemContainer));
			if(selectedItemContainer != null && expandItem) {
				ExpandItem(selectedItemContainer);
			}
		}
		/// <summary>
		/// True when attached as a navigator client or when ViewMode asks for navigation pane.
		/// </summary>
		bool IsNavigationPaneViewMode() {
			return isAttachedClient || ViewMode == AccordionViewMode.NavigationPane;
		}
		/// <summary>
		/// Only for unbound, select mode with a valid old root: every non-summary collapsed entry
		/// in that root's branch is removed from the list and from the collapsed selection.
		/// </summary>
		void RemoveUnboundCollapsedItems(object oldValue) {
			if(!AccordionHelper.IsUnboundMode(this) || !IsValidItem(oldValue) || this.CollapsedItemClickAction != CollapsedItemClickAction.Select)
				return;
			List<object> listToDelete = this.collapsedItems.Where(x => !AccordionHelper.IsSummaryItem(x, this) &&
				this.RootItemTreeContainsItem(oldValue, x)).ToList();
			listToDelete.ForEach(x => {
				collapsedItems.Remove(x);
				if(AccordionHelper.SelectedItemsContainsItem(this.SelectedCollapsedItems, x)) {
					this.SelectedCollapsedItems = AccordionHelper.CreateCollectionWithoutItem(this.SelectedCollapsedItems, x, this);
				}
			});
		}
		/// <summary>
		/// Unless the overflow list is being cleared, SelectedRootItem follows the overflow
		/// selection, mapped from container to data item in bound mode. With nothing selected all
		/// roots collapse; otherwise only the selected root's content shows.
		/// </summary>
		void OnOverflowSelectedItemChanged() {
			selectedRootItemLocker.DoIfNotLocked(() => {
				overflowControl.Do(x => SelectedRootItem = x.SelectedItem.Return(y => AccordionHelper.IsUnboundMode(this) ? (object)y : AccordionHelper.GetItemFromContainer(y), () => null));
			});
			overflowControl.Do(x => {
				if(x.SelectedItem == null) {
					SetRootItemsVisibility(ItemVisibilityMode.Collapsed, false);
				} else {
					ShowSingleRootItemContent(x.SelectedItem);
				}				
			});
			RaisePropertyChanged("SelectedItem");
		}
		#region INavigatorClient
		/// <summary>
		/// The navigator host sees the wrappers built in UpdateNavigationRootItems.
		/// </summary>
		IEnumerable<INavigationItem> INavigatorClient.Items {
			get { return navigationItems; }
		}
		internal ObservableCollection<INavigationItem> navigationItems;
		internal List<IBarManagerControllerAction> navigatorClientActions;
		IList<IBarManagerControllerAction> INavigatorClient.MenuActions {
			get { return navigatorClientActions; }
		}
		/// <summary>
		/// The getter finds the wrapper around the overflow control's selected container. The
		/// setter is ignored while root items are being rebuilt, and null clears the overflow
		/// selection.
		/// </summary>
		INavigationItem INavigatorClient.SelectedItem {
			get { return navigationItems.Return(y => y.FirstOrDefault(x => ((AccordionItemWrapper)x).wrappedItem == overflowControl.SelectedItem), () => null); }
			set {
				officeNavBarLocker.DoIfNotLocked(() => {
					overflowControl.Do(x => x.SelectedItem = (value == null) ? null : ((AccordionItemWrapper)value).wrappedItem);
				});
			}
		}
		bool isAttachedClient;
		bool INavigatorClient.AcceptsCompactNavigation { get { return true; } }
		int INavigatorClient.PeekFormShowDelay { get { return GetPeekFormShowDelay(this); } }
		int INavigatorClient.PeekFormHideDelay { get { return GetPeekFormHideDelay(this); } }
		/// <summary>
		/// Before the control is loaded a host's request is ignored; afterwards it also sets
		/// CompactNavigation.
		/// </summary>
		bool INavigatorClient.Compact {
			get { return compact; }
			set {
				if(!IsLoaded) return;
				compact = value;
				CompactNavigation = compact;
			}
		}
		/// <summary>
		/// Attaching or detaching switches the actual view mode at once, overriding or restoring
		/// ViewMode.
		/// </summary>
		bool INavigatorClient.IsAttached {
			get { return isAttachedClient; }
			set {
				isAttachedClient = value;
				UpdateViewMode(IsNavigationPaneViewMode() ? AccordionViewMode.NavigationPane : AccordionViewMode.Accordion);
			}
		}
		PropertyChangedEventHandler propertyChanged;
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
			add { this.propertyChanged += value; }
			remove { this.propertyChanged -= value; }
		}
		/// <summary>
		/// Raised for the navigator host with names such as Items, SelectedItem and Compact.
		/// </summary>
		protected internal void RaisePropertyChanged(string propertyName) {
			if(propertyChanged != null) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Stores the host's limit and makes the overflow control recompute how many roots it
		/// shows.
		/// </summary>
		int INavigatorClient.MaxVisibleItems {
			set {
				officeBarMaxVisibleItems = value;
				overflowControl.Do(x => x.UpdateActualMaxVisibleItems(true));
			}
		}
		#endregion
		bool viewIsInLogicalTree;
		/// <summary>
		/// Adds the view as a logical child once, at the first change of Items in unbound mode.
		/// </summary>
		void CheckAddViewToLogicalTree() {
			if(viewIsInLogicalTree)
				return;
			viewIsInLogicalTree = true;
			AddLogicalChild(View);
		}
		/// <summary>
		/// The view is always reported as a logical child, in addition to the base children.
		/// </summary>
		protected override IEnumerator LogicalChildren {
			get { return new MergedEnumerator(base.LogicalChildren, new SingleObjectEnumerator(View)); }
		}
		/// <summary>
		/// False for null and for items the current data controller does not hold.
		/// </summary>
		internal bool IsValidItem(object item) {
			return item != null && dataController.HasItem(item);
		}
		/// <summary>
		/// Rebuilds the hierarchy, then refreshes each view item's container when a children rule
		/// applies, or clears its generated children when none does.
		/// </summary>
		void OnChildrenSelectorChanged() {
			OnItemsSourceChanged();
			foreach(object item in View.Items) {
				if(AccordionHelper.IsChildrenGeneratorMode(this))
					UpdateItemContainer(item);
				else
					View.ClearContainerChildren(item);
			}
		}
		/// <summary>
		/// First item in the hierarchy that passes CanFocusItem, or null.
		/// </summary>
		object GetFirstFocusableItem() {
			return this.dataController.FindItems(CanFocusItem).FirstOrDefault();
		}
		/// <summary>
		/// When BringSelectedItemIntoView is on and the item is new, the selection change itself
		/// brings it into view; otherwise it is done here before selecting and focusing.
		/// </summary>
		void NavigateToItem(object item) {
			if(!BringSelectedItemIntoView || SelectedItem == item)
				BringItemIntoView(item);
			SetCurrentValue(SelectedItemProperty, item);
			View.FocusItem(item);
		}
		void OnAutoExpandAllItemsChanged() {
			if(AutoExpandAllItems)
				ExpandAll();
		}
		/// <summary>
		/// A locally set or styled AllowVirtualization overrides the attached IsVirtualizing value;
		/// only the default leaves newValue in force.
		/// </summary>
		bool CoerceIsVirtualizing(bool newValue) {
			if(DependencyPropertyHelper.GetValueSource(this, AllowVirtualizationProperty).BaseValueSource != BaseValueSource.Default) {
				return AllowVirtualization;
			}
			return newValue;
		}
		void OnAllowVirtualizationChanged() {
			CoerceValue(VirtualizingStackPanel.IsVirtualizingProperty);
		}
		internal void OnRootItemDisplayModeChanged() {
			OnSelectionModeChanged();
		}
		/// <summary>
		/// ShowHeader decides when set. When null, a header shows if HeaderContent differs from its
		/// default or a glyph exists. Example: content left at default and no glyph gives false;
		/// any other content gives true.
		/// </summary>
		void UpdateActualShowHeader() {
			ActualShowHeader = ShowHeader ?? (HeaderContent != HeaderContentProperty.DefaultMetadata.DefaultValue || HeaderGlyph != null);
		}
		AccordionSearchControl SearchControl {
			get { return searchControl; }
			set {
				if(searchControl != value) {
					var prevValue = searchControl;
					searchControl = value;
					OnSearchControlChanged(prevValue);
				}
			}
		}
		/// <summary>
		/// The search text from the filter provider and the old control's recent searches carry
		/// over to the new search control, and the old one is detached from the provider.
		/// </summary>
		void OnSearchControlChanged(AccordionSearchControl oldSearchControl) {
			var searchText = filterProvider.SearchText;
			var mru = new List<string>();
			if(oldSearchControl != null) {
				oldSearchControl.ColumnProvider = null;
				mru.AddRange(oldSearchControl.MRU);
			}
			if (SearchControl != null) {
				SearchControl.SearchText = searchText;
				searchControl.FilterCondition = SearchControlFilterCondition;
				SearchControl.ColumnProvider = filterProvider;
				SearchControl.MRU = new ObservableCollection<string>(mru);
			}
		}
		void OnSearchControlFilterConditionChanged() {
			if(SearchControl != null) {
				searchControl.FilterCondition = SearchControlFilterCondition;
			}
		}
		/// <summary>
		/// Skipped in navigation pane mode without a valid root. After filtering, single expand
		/// mode with ExpandItemsOnFiltering opens the parent of the first match, limited to the
		/// selected root's branch when one is active.
		/// </summary>
		void UpdateFilterAndExpandState() {
			if (ActualViewMode == AccordionViewMode.NavigationPane && !IsValidItem(SelectedRootItem)) {
				return;
			}
			UpdateFilter();
			ValidateExpandState(filterProvider.HasFilter);
			bool expandItemPath = filterProvider.HasFilter && ExpandItemsOnFiltering && AccordionHelper.IsSingleExpandMode(this);
			if(expandItemPath) {
				object filteredItem = dataController.FindItems(x =>
					(IsSelectedRootItemActive() ? SelectedRootItemTreeContainsItem(x) : true) && GetIsItemFiltered(x))
					.FirstOrDefault();
				object filteredItemParent = filteredItem.With(x => dataController.GetParent(x));
				if(filteredItemParent != null)
					ExpandItem(filteredItemParent);
			}
		}
		/// <summary>
		/// Filtering runs inside the selection locker so view selection changes caused by it are
		/// not echoed. The view predicate holds the controller through a weak reference and lets
		/// every item pass once it is collected.
		/// </summary>
		void UpdateFilter() {
			if(AccordionHelper.IsUnboundMode(this))
				ClearFilter();
			selectionLocker.DoLockedAction(() => {
				if(filterProvider.HasFilter) {
					dataController.SetFilter(GetIsItemFiltered, ExpandItemsOnFiltering && !AccordionHelper.IsSingleExpandMode(this),
						(ActualViewMode == AccordionViewMode.Accordion) ? null : SelectedRootItem);
					WeakReference dataControllerReference = new WeakReference(dataController);
					View.SetFilter(item => dataControllerReference.IsAlive ? ((AccordionDataController)dataControllerReference.Target).GetIsFiltered(item) : true);
				} else {
					ClearFilter();
				}
			});
			// Afterwards the selection is kept and refreshed if it still passes the filter,
			// replaced by the view's selection if that can take focus, or cleared. A selection
			// outside the active root's branch is left untouched.
			if(IsSelectedRootItemActive() && !SelectedRootItemTreeContainsItem(SelectedItem))
				return;
			bool updateSelectedItem = IsValidItem(SelectedItem) && dataController.GetIsFiltered(SelectedItem);
			if (updateSelectedItem) {
				OnSelectedItemChanged(View.SelectedItem, false);
			}
			else if(CanFocusItem(View.SelectedItem)) {
				SetCurrentValue(SelectedItemProperty, View.SelectedItem);
			}
			else {
				if (SelectedItem != null)
					SetCurrentValue(SelectedItemProperty, null);
			}
		}
		/// <summary>
		/// CustomItemFilter handlers decide first by setting Accepted; when none does, the item's
		/// search text goes to the filter provider.
		/// </summary>
		bool GetIsItemFiltered(object item) {
			AccordionCustomItemFilterEventArgs e = new AccordionCustomItemFilterEventArgs(this, item, filterProvider.SearchText);
			RaiseEvent(e);
			if (e.Accepted != null)
				return e.Accepted.Value;
			string itemSearchText = GetSearchText(item);
			return PassesFilter(itemSearchText);
		}
		/// <summary>
		/// Bound mode accepts every item. In unbound mode the item must be in the active root's
		/// branch, when one is active, and pass the filter.
		/// </summary>
		internal bool IsUnboundItemFiltered(AccordionItem item) {
			if(!AccordionHelper.IsUnboundMode(this))
				return true;
			return (IsSelectedRootItemActive() ? SelectedRootItemTreeContainsItem(item) : true) && GetIsItemFiltered(item);
		}
		internal bool PassesFilter(string text) {
			return filterProvider.PassesFilter(text);
		}
		/// <summary>
		/// Search text order: a non-empty SearchTag, then the header, the attached search tag for
		/// visuals, the DisplayMemberPath value, and finally ToString; a null result yields null.
		/// </summary>
		string GetSearchText(object item) {
			AccordionItem accordionItem = item as AccordionItem;
			if(accordionItem != null) {
				if(!String.IsNullOrEmpty(accordionItem.SearchTag))
					return accordionItem.SearchTag;
				item = accordionItem.Header;
			}
			if(item is Visual) {
				return AccordionItem.GetSearchTag((Visual)item);
			}
			if (!String.IsNullOrEmpty(DisplayMemberPath)) {
				item = AccordionHelper.GetPropertyValue(item, DisplayMemberPath);
			}
			return item.With(x => x.ToString());
		}
		/// <summary>
		/// Does nothing when SelectionMode is None; otherwise it moves to the selected item or, if
		/// none, the first focusable one.
		/// </summary>
		internal void SetFocusOnSelectedItem() {
			if(SelectionMode == SelectionMode.None)
				return;
			object item = SelectedItem ?? GetFirstFocusableItem();
			if(item != null) {
				NavigateToItem(item);
			}
		}
		internal bool SelectedRootItemTreeContainsItem(object item) {
			return RootItemTreeContainsItem(SelectedRootItem, item);
		}
		/// <summary>
		/// True when the item is valid and its top ancestor is rootItem by reference.
		/// </summary>
		bool RootItemTreeContainsItem(object rootItem, object item) {
			if(!IsValidItem(item))
				return false;
			return rootItem == this.dataController.GetAncestors(item, true).First();
		}
		bool IsSelectedRootItemActive() {
			return ActualViewMode == AccordionViewMode.NavigationPane &&
				IsValidItem(SelectedRootItem);
		}
		/// <summary>
		/// Does nothing when the search text is already empty. The filter is cleared only when a
		/// root is selected or clearing is forced.
		/// </summary>
		void ClearSearchTextAndResetFilter(bool forceClearFilter = false) {
			if(SearchControl == null || string.IsNullOrEmpty(SearchControl.SearchText))
				return;
			SearchControl.SearchText = null;
			if(SelectedRootItem != null || forceClearFilter)
				ClearFilter();
		}
		/// <summary>
		/// In accordion mode the whole hierarchy is unfiltered; in navigation pane mode the
		/// selected root is passed to the controller.
		/// </summary>
		void ClearFilter() {
			dataController.ClearFilter((ActualViewMode == AccordionViewMode.Accordion) ? null : SelectedRootItem);
			View.ClearFilter();
		}
		/// <summary>
		/// This flag is true when the search box is shown and does not hold focus. Then Ctrl+F
		/// focuses it, and Up on the first focusable selected item moves focus into it.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e) {
			base.OnPreviewKeyDown(e);
			bool searchControlHasFocus = ShowSearchControl && SearchControl != null && !SearchControl.IsKeyboardFocusWithin;
			if(searchControlHasFocus) {
				bool ctrlPressed = ModifierKeysHelper.IsCtrlPressed(ModifierKeysHelper.GetKeyboardModifiers());
				if(ctrlPressed && e.Key == Key.F) {
					SearchControl.Focus();
				} else if(!ctrlPressed && e.Key == Key.Up) {
					object firstItem = GetFirstFocusableItem();
					if(SelectedItem != null && SelectedItem == firstItem) {
						SearchControl.Focus();
					}
				}
			}
			// Space in the collapsed list box closes the popup for the summary item or in
			// show-items mode, and marks the key handled.
			if(this.collapsedItemsSelector != null && this.collapsedItemsSelector.IsKeyboardFocusWithin && e.Key == Key.Space) {
				var source = e.OriginalSource as ListBoxEditItem;
				source.Do(x => {
					if(!x.IsSelected && !HandleKeyOnSelect(source))
						return;
					if(AccordionHelper.IsSummaryItem(x.DataContext, this) || this.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems)
						this.Dispatcher.BeginInvoke(new Action(() => ClosePopup()));
					e.Handled = true;
				});
			}
		}
		/// <summary>
		/// Only show-items mode with an AccordionItem can handle the key, using the same rules as a
		/// click.
		/// </summary>
		bool HandleKeyOnSelect(ListBoxEditItem source) {
			AccordionItem item = source.DataContext as AccordionItem;
			if(item == null || this.CollapsedItemClickAction == CollapsedItemClickAction.Select)
				return false;
			return HandleClickOnShowItemsMode(item, () => { });
		}
		/// <summary>
		/// Returns true when the key is consumed. A collapse key (Left or Right by flow direction,
		/// or Subtract) is swallowed when the container stays expanded or, in single item
		/// selection, when a collapsed level 1 item is selected. In that selection mode, without
		/// Ctrl, page keys are swallowed and Up and Down move the selection.
		/// </summary>
		internal bool HandleKey(AccordionItem container, Key key) {
			if(!container.IsFocused || !dataController.HasItem(SelectedItem))
				return false;
			bool isForward = (key == Key.Left && container.FlowDirection == FlowDirection.LeftToRight) ||
				(key == Key.Subtract) ||
				(key == Key.Right && container.FlowDirection == FlowDirection.RightToLeft);
			bool containerIsExpandedOrNeedNavigateToParent = (container.IsExpanded && container.HasItems && !View.CanChangeContainerExpanded(container)) ||
					(AccordionHelper.IsSingleItemSelection(this) && this.dataController.GetItemLevel(SelectedItem) == 1 && !container.IsExpanded);
			if(isForward && containerIsExpandedOrNeedNavigateToParent) {
				return true;
			}
			bool ctrlPressed = ModifierKeysHelper.IsCtrlPressed(ModifierKeysHelper.GetKeyboardModifiers());
			if(AccordionHelper.IsSingleItemSelection(this) && !ctrlPressed) {
				switch(key) {
					case Key.Prior:
					case Key.Next:
					case Key.Home:
					case Key.End:
						return true;
					case Key.Up:
					case Key.Down:
						this.NavigateUpDown(SelectedItem, key == Key.Up);
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Skips disabled or hidden containers. When the next item has no container yet, the move
		/// is queued in the view and retried later. Outside accordion mode the move only happens
		/// when the helper accepts the new item for the selected item's root.
		/// </summary>
		internal void NavigateUpDown(object currentItem, bool up) {
			object futureItem = currentItem;
			AccordionItem actualContainer;
			do {
				futureItem = AccordionSingleItemSelectionHelper.FindNextItem(dataController, futureItem, up);
				if(futureItem == null) {
					return;
				}
				actualContainer = View.GetActualContainer(futureItem);
				if(actualContainer == null) {
					View.EnqueueAction(new NavigateUpDownAction(this, currentItem, up));
					break;
				}
			} while(!actualContainer.IsEnabled || actualContainer.Visibility != Visibility.Visible);
			if(this.ActualViewMode == AccordionViewMode.Accordion || AccordionSingleItemSelectionHelper.IsRootContainsNewItem(this.dataController, SelectedItem, futureItem))
				NavigateToItem(futureItem);
		}
		/// <summary>
		/// Focus on the control itself moves into the selected container when it comes from
		/// outside. On Tab with Continue navigation, focus passes on backward or forward depending
		/// on where it came from.
		/// </summary>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);
			if(IsKeyboardFocusWithin && IsKeyboardFocused) {
				AccordionItem container = View.GetSelectedContainer();
				bool oldFocusIsChildElement = (e.OldFocus as DependencyObject).Return(x => LayoutHelper.IsChildElement(this, x), () => false);
				if(!oldFocusIsChildElement && container != null && !container.IsKeyboardFocusWithin)
					container.Focus();
				else if(e.KeyboardDevice.IsKeyDown(Key.Tab) && AccordionHelper.GetNavigationMode(this) == KeyboardNavigationMode.Continue) {
					if(oldFocusIsChildElement)
						MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
					else MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				}
			}
		}
		/// <summary>
		/// Plain wrappers over the dependency properties; change handling and coercion are set up
		/// in the static constructor.
		/// </summary>
		public IEnumerable ItemsSource {
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		public DataTemplate ItemTemplate {
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}
		public DataTemplateSelector ItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
			set { SetValue(ItemTemplateSelectorProperty, value); }
		}
		public Style ItemContainerStyle {
			get { return (Style)GetValue(ItemContainerStyleProperty); }
			set { SetValue(ItemContainerStyleProperty, value); }
		}
		public StyleSelector ItemContainerStyleSelector {
			get { return (StyleSelector)GetValue(ItemContainerStyleSelectorProperty); }
			set { SetValue(ItemContainerStyleSelectorProperty, value); }
		}
		public string DisplayMemberPath {
			get { return (string)GetValue(DisplayMemberPathProperty); }
			set { SetValue(DisplayMemberPathProperty, value); }
		}
		/// <summary>
		/// Coerced through CoerceSelectedItem and kept in sync with the view's selection.
		/// </summary>
		public object SelectedItem {
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		public bool AllowAnimation {
			get { return (bool)GetValue(AllowAnimationProperty); }
			set { SetValue(AllowAnimationProperty, value); }
		}
		public bool AllowVirtualization {
			get { return (bool)GetValue(AllowVirtualizationProperty); }
			set { SetValue(AllowVirtualizationProperty, value); }
		}
		public bool BringSelectedItemIntoView {
			get { return (bool)GetValue(BringSelectedItemIntoViewProperty); }
			set { SetValue(BringSelectedItemIntoViewProperty, value); }
		}
		public ExpandMode ExpandMode {
			get { return (ExpandMode)GetValue(ExpandModeProperty); }
			set { SetValue(ExpandModeProperty, value); }
		}
		public SelectionMode SelectionMode {
			get { return (SelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}
		public SelectionUnit SelectionUnit {
			get { return (SelectionUnit)GetValue(SelectionUnitProperty); }
			set { SetValue(SelectionUnitProperty, value); }
		}
		public ExpandButtonPosition SubItemExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(SubItemExpandButtonPositionProperty); }
			set { SetValue(SubItemExpandButtonPositionProperty, value); }
		}
		public ExpandButtonPosition RootItemExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(RootItemExpandButtonPositionProperty); }
			set { SetValue(RootItemExpandButtonPositionProperty, value); }
		}
		public bool ExpandItemOnHeaderClick {
			get { return (bool)GetValue(ExpandItemOnHeaderClickProperty); }
			set { SetValue(ExpandItemOnHeaderClickProperty, value); }
		}
		public IChildrenSelector ChildrenSelector {
			get { return (IChildrenSelector)GetValue(ChildrenSelectorProperty); }
			set { SetValue(ChildrenSelectorProperty, value); }
		}
		public string ChildrenPath {
			get { return (string)GetValue(ChildrenPathProperty); }
			set { SetValue(ChildrenPathProperty, value); }
		}
		public Storyboard ExpandStoryboard {
			get { return (Storyboard)GetValue(ExpandStoryboardProperty); }
			set { SetValue(ExpandStoryboardProperty, value); }
		}
		public Storyboard CollapseStoryboard {
			get { return (Storyboard)GetValue(CollapseStoryboardProperty); }
			set { SetValue(CollapseStoryboardProperty, value); }
		}
		public bool ShowSearchControl {
			get { return (bool)GetValue(ShowSearchControlProperty); }
			set { SetValue(ShowSearchControlProperty, value); }
		}
		public FilterCondition SearchControlFilterCondition {
			get { return (FilterCondition)GetValue(SearchControlFilterConditionProperty); }
			set { SetValue(SearchControlFilterConditionProperty, value); }
		}
		public string SearchControlNullText {
			get { return (string)GetValue(SearchControlNullTextProperty); }
			set { SetValue(SearchControlNullTextProperty, value); }
		}
		public bool ExpandItemsOnFiltering {
			get { return (bool)GetValue(ExpandItemsOnFilteringProperty); }
			set { SetValue(ExpandItemsOnFilteringProperty, value); }
		}
		public GlyphPosition ItemGlyphPosition {
			get { return (GlyphPosition)GetValue(ItemGlyphPositionProperty); }
			set { SetValue(ItemGlyphPositionProperty, value); }
		}
		public bool AutoExpandAllItems {
			get { return (bool)GetValue(AutoExpandAllItemsProperty); }
			set { SetValue(AutoExpandAllItemsProperty, value); }
		}
		public RootItemDisplayMode RootItemDisplayMode {
			get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
			set { SetValue(RootItemDisplayModeProperty, value); }
		}
		/// <summary>
		/// Coerced to manage the content width during animated collapse; false switches the control
		/// to its collapsed items list.
		/// </summary>
		public bool IsExpanded {
			get { return (bool)GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}
		public bool IsCollapseButtonVisible {
			get { return (bool)GetValue(IsCollapseButtonVisibleProperty); }
			set { SetValue(IsCollapseButtonVisibleProperty, value); }
		}
		public CollapsePopupPlacement CollapsePopupPlacement {
			get { return (CollapsePopupPlacement)GetValue(CollapsePopupPlacementProperty); }
			set { SetValue(CollapsePopupPlacementProperty, value); }
		}
		public CollapsedItemDisplayMode CollapsedItemDisplayMode {
			get { return (CollapsedItemDisplayMode)GetValue(CollapsedItemDisplayModeProperty); }
			set { SetValue(CollapsedItemDisplayModeProperty, value); }
		}
		public CollapsedItemClickAction CollapsedItemClickAction {
			get { return (CollapsedItemClickAction)GetValue(CollapsedItemClickActionProperty); }
			set { SetValue(CollapsedItemClickActionProperty, value); }
		}
		public SummaryItemPosition SummaryItemPosition {
			get { return (SummaryItemPosition)GetValue(SummaryItemPositionProperty); }
			set { SetValue(SummaryItemPositionProperty, value); }
		}
		public object SummaryItemHeader {
			get { return GetValue(SummaryItemHeaderProperty); }
			set { SetValue(SummaryItemHeaderProperty, value); }
		}
		public ImageSource SummaryItemGlyph {
			get { return (ImageSource)GetValue(SummaryItemGlyphProperty); }
			set { SetValue(SummaryItemGlyphProperty, value); }
		}
		public AccordionViewMode ViewMode {
			get { return (AccordionViewMode)GetValue(ViewModeProperty); }
			set { SetValue(ViewModeProperty, value); }
		}
		/// <summary>
		/// Written only by UpdateViewMode.
		/// </summary>
		public AccordionViewMode ActualViewMode {
			get { return (AccordionViewMode)GetValue(ActualViewModeProperty); }
			private set { SetValue(ActualViewModePropertyKey, value); }
		}
		public bool IsExpandedView {
			get { return (bool)GetValue(IsExpandedViewProperty); }
			private set { SetValue(IsExpandedViewPropertyKey, value); }
		}
		public bool CompactNavigation {
			get { return (bool)GetValue(CompactNavigationProperty); }
			set { SetValue(CompactNavigationProperty, value); }
		}
		public bool AllowPopupMenu {
			get { return (bool)GetValue(AllowPopupMenuProperty); }
			set { SetValue(AllowPopupMenuProperty, value); }
		}
		/// <summary>
		/// Coerced to roots only; in navigation pane mode it picks which branch is shown.
		/// </summary>
		public object SelectedRootItem {
			get { return GetValue(SelectedRootItemProperty); }
			set { SetValue(SelectedRootItemProperty, value); }
		}
		public bool? ShowHeader {
			get { return (bool?)GetValue(ShowHeaderProperty); }
			set { SetValue(ShowHeaderProperty, value); }
		}
		public bool ActualShowHeader {
			get { return (bool)GetValue(ActualShowHeaderProperty); }
			private set { SetValue(ActualShowHeaderPropertyKey, value); }
		}
		public object HeaderContent {
			get { return GetValue(HeaderContentProperty); }
			set { SetValue(HeaderContentProperty, value); }
		}
		public DataTemplate HeaderContentTemplate {
			get { return (DataTemplate)GetValue(HeaderContentTemplateProperty); }
			set { SetValue(HeaderContentTemplateProperty, value); }
		}
		public DataTemplateSelector HeaderContentTemplateSelector {
			get { return (DataTemplateSelector)GetValue(HeaderContentTemplateSelectorProperty); }
			set { SetValue(HeaderContentTemplateSelectorProperty, value); }
		}
		public ImageSource HeaderGlyph {
			get { return (ImageSource)GetValue(HeaderGlyphProperty); }
			set { SetValue(HeaderGlyphProperty, value); }
		}
		public DataTemplate HeaderGlyphTemplate {
			get { return (DataTemplate)GetValue(HeaderGlyphTemplateProperty); }
			set { SetValue(HeaderGlyphTemplateProperty, value); }
		}
		public DataTemplateSelector HeaderGlyphTemplateSelector {
			get { return (DataTemplateSelector)GetValue(HeaderGlyphTemplateSelectorProperty); }
			set { SetValue(HeaderGlyphTemplateSelectorProperty, value); }
		}
		public ImageSource DefaultGlyph {
			get { return (ImageSource)GetValue(DefaultGlyphProperty); }
			set { SetValue(DefaultGlyphProperty, value); }
		}
		/// <summary>
		/// Attached accessors for the peek form delays, with defaults of 700 and 400, read by the
		/// navigator host through INavigatorClient.
		/// </summary>
		public static int GetPeekFormShowDelay(AccordionControl d) {
			return (int)d.GetValue(PeekFormShowDelayProperty);
		}
		public static void SetPeekFormShowDelay(AccordionControl d, int value) {
			d.SetValue(PeekFormShowDelayProperty, value);
		}
		public static int GetPeekFormHideDelay(AccordionControl d) {
			return (int)d.GetValue(PeekFormHideDelayProperty);
		}
		public static void SetPeekFormHideDelay(AccordionControl d, int value) {
			d.SetValue(PeekFormHideDelayProperty, value);
		}
	}
}
