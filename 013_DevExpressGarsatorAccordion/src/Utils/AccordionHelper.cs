/*
 * Extension and static helpers shared by the accordion control, its view and its items. They
 * classify the data mode (unbound, children path or selector, hierarchical template), the expand
 * and selection modes, and bind view and item properties to the accordion. They also apply item
 * filters and maintain the collapsed-mode item collections, where a single summary item sits first
 * or last. Several helpers translate between containers and data: in unbound mode the
 * AccordionItem is the item itself, otherwise GetItemFromContainer maps a container through its
 * owning ItemsControl's generator.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Accordion.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml;

namespace DevExpress.Xpf.Accordion.Utils {
	static class AccordionHelper {
		/// <summary>
		/// Fraction of the collapsed height left for overflow items in CalculateMaxVisibleItems.
		/// </summary>
		const double overflowItemsSummaryHeightRatio = 0.4;
		public static bool IsUnboundMode(this ItemsControl itemsControl) { return itemsControl.ItemsSource == null; }
		public static bool IsUnboundMode(this AccordionControl accordion) { return accordion.ItemsSource == null; }
		/// <summary>
		/// Template mode is what remains once items are bound and neither ChildrenPath nor
		/// ChildrenSelector is set.
		/// </summary>
		public static bool IsHierarchicalDataTemplateMode(this AccordionControl accordion) { return !IsUnboundMode(accordion) && !IsChildrenGeneratorMode(accordion); }
		public static bool IsChildrenGeneratorMode(this AccordionControl accordion) { return accordion.ChildrenPath != null || accordion.ChildrenSelector != null; }
		/// <summary>
		/// Only data items are looked up, never AccordionItem instances, and ChildrenSelector wins
		/// over ChildrenPath. With ChildrenPath, a missing property or a non-enumerable value still
		/// returns true with null children.
		/// </summary>
		public static bool TryGetCustomChildren(AccordionControl accordion, object item, out IEnumerable children) {
			if (!(item is AccordionItem)) {
				if (accordion.ChildrenSelector != null) {
					children = accordion.ChildrenSelector.SelectChildren(item);
					return true;
				} else if (accordion.ChildrenPath != null) {
					children = AccordionHelper.GetPropertyValue(item, accordion.ChildrenPath) as IEnumerable;
					return true;
				}
			}
			children = null;
			return false;
		}

		/// <summary>
		/// True for Multiple and Single. IsSingleExpandMode is true for SingleOrNone and Single, so
		/// Single is the only mode in both sets.
		/// </summary>
		public static bool IsSingleCollapseMode(this AccordionControl accordion) { return accordion.ExpandMode == ExpandMode.Multiple || accordion.ExpandMode == ExpandMode.Single; }
		public static bool IsSingleExpandMode(this AccordionControl accordion) { return accordion.ExpandMode == ExpandMode.SingleOrNone || accordion.ExpandMode == ExpandMode.Single; }
		public static bool IsSingleItemSelection(this AccordionControl accordion) { return accordion.SelectionMode == SelectionMode.Single && accordion.GetActualSelectionUnit() == SelectionUnit.SubItem && accordion.RootItemDisplayMode == RootItemDisplayMode.Group; }
		/// <summary>
		/// In the navigation pane view, the unit is SubItem whatever SelectionUnit is set to.
		/// </summary>
		public static SelectionUnit GetActualSelectionUnit(this AccordionControl accordion) {
			if (accordion.ActualViewMode != AccordionViewMode.NavigationPane)
				return accordion.SelectionUnit;
			return SelectionUnit.SubItem;
		}
		public static void BindViewToAccordion(AccordionControl accordion, AccordionView view) {
			// Each property is paired with itself, so the view's property binds to the same
			// property on the accordion.
			var bindToAccordionProperties = new DependencyProperty[] {
				Control.ForegroundProperty,
				Control.BackgroundProperty,
				Control.BorderBrushProperty,
				Control.BorderThicknessProperty,
				Control.PaddingProperty,
				Control.PaddingProperty,
				Control.VerticalContentAlignmentProperty,
				VirtualizingStackPanel.IsVirtualizingProperty,
				VirtualizingStackPanel.VirtualizationModeProperty,
				ScrollBarExtensions.ScrollBarModeProperty,
				ScrollViewer.HorizontalScrollBarVisibilityProperty,
				ScrollViewer.VerticalScrollBarVisibilityProperty,
				ScrollViewer.PanningModeProperty
			}.Select(x => new Tuple<DependencyProperty, DependencyProperty>(x, x));
			// These bind the view's ItemsControl properties to the accordion's own properties of
			// the same purpose.
			var bindToGeneratorsProperties = new Tuple<DependencyProperty, DependencyProperty>[] {
				new Tuple<DependencyProperty, DependencyProperty>(ItemsControl.ItemTemplateProperty, AccordionControl.ItemTemplateProperty),
				new Tuple<DependencyProperty, DependencyProperty>(ItemsControl.ItemTemplateSelectorProperty, AccordionControl.ItemTemplateSelectorProperty),
				new Tuple<DependencyProperty, DependencyProperty>(ItemsControl.ItemContainerStyleProperty, AccordionControl.ItemContainerStyleProperty),
				new Tuple<DependencyProperty, DependencyProperty>(ItemsControl.ItemContainerStyleSelectorProperty, AccordionControl.ItemContainerStyleSelectorProperty),
				new Tuple<DependencyProperty, DependencyProperty>(ItemsControl.DisplayMemberPathProperty, AccordionControl.DisplayMemberPathProperty)
			};
			foreach (var bindingTuple in bindToAccordionProperties.Concat(bindToGeneratorsProperties)) {
				// The source is the accordion instance itself, so these bindings do not depend on
				// the view's DataContext.
				var binding = new Binding() { Path = new PropertyPath(bindingTuple.Item2), Source = accordion };
				view.SetBinding(bindingTuple.Item1, binding);
			}
		}
		public static KeyboardNavigationMode GetNavigationMode(this AccordionControl accordion) {
			// Holding Ctrl selects the ControlTabNavigation mode instead of TabNavigation.
			if (ModifierKeysHelper.IsCtrlPressed(ModifierKeysHelper.GetKeyboardModifiers()))
				return KeyboardNavigation.GetControlTabNavigation(accordion);
			return KeyboardNavigation.GetTabNavigation(accordion);
		}
		public static object GetItemFromContainer(this AccordionItem container) {
			var itemsControl = ItemsControl.ItemsControlFromItemContainer(container);
			return itemsControl == null ? null : itemsControl.ItemContainerGenerator.ItemFromContainer(container);
		}
		/// <summary>
		/// Rejects only the item that the owning AccordionItem itself represents, so a data item
		/// listing itself among its children is not shown beneath itself. Owners of any other type
		/// accept every item.
		/// </summary>
		public static bool CyclingFilter(ItemsControl owner, object item) { return !(owner is AccordionItem) || AccordionHelper.GetItemFromContainer((AccordionItem)owner) != item; }
		public static void SetViewBinding(this AccordionItem item, DependencyProperty itemProperty, DependencyProperty viewProperty) {
			SetViewBinding(item, itemProperty, viewProperty.Name);
		}
		public static void SetAccordionBinding(this AccordionItem item, DependencyProperty itemProperty, DependencyProperty accordionProperty) {
			// The path becomes the view's Accordion property name, a dot, and the accordion
			// property name, all read through the item's current view.
			SetViewBinding(item, itemProperty, string.Format("{0}.{1}", AccordionView.AccordionProperty.Name, accordionProperty.Name));
		}
		/// <summary>
		/// "(0)" refers to the first path parameter, the attached CurrentView property, so the rest
		/// of the path is read from the view it holds.
		/// </summary>
		static PropertyPath CreateCurrentViewPropertyPath(string path) { return new PropertyPath(string.Format("(0).{0}", path), AccordionView.CurrentViewProperty); }
		static void SetViewBinding(AccordionItem item, DependencyProperty itemProperty, string viewPropertyPath) {
			// The binding is one-way from the view. While the path cannot be resolved, the item
			// property takes its own default through FallbackValue.
			BindingOperations.SetBinding(item, itemProperty, new Binding() { Path = AccordionHelper.CreateCurrentViewPropertyPath(viewPropertyPath), RelativeSource = RelativeSource.Self, FallbackValue = itemProperty.DefaultMetadata.DefaultValue, Mode = BindingMode.OneWay });
		}
		public static IEnumerable<object> GetExpandedRootItems(this AccordionDataController dataController) {
			return dataController.RootItems.Where(x => dataController.GetIsExpanded(x));
		}
		public static void UpdateFilter(this ItemsControl itemsControl, Func<ItemsControl, object, bool> filterPredicate) {
			GuardHelper.ArgumentNotNull(filterPredicate, "filterPredicate");
			// Leaves any existing filter in place when the collection cannot filter or filtering
			// is disabled for this control.
			if (!itemsControl.Items.CanFilter || !AllowFiltering(itemsControl))
				return;
			// The filter captures only a weak reference, so it does not keep the control alive;
			// once the control is collected, the filter rejects every item.
			WeakReference itemsControlReference = new WeakReference(itemsControl);
			if (filterPredicate != null)
				itemsControl.Items.Filter = (item) => itemsControlReference.IsAlive && filterPredicate((ItemsControl)itemsControlReference.Target, item);
		}
		/// <summary>
		/// An AccordionItem and an AccordionView each decide for themselves; any other ItemsControl
		/// always allows filtering.
		/// </summary>
		static bool AllowFiltering(ItemsControl itemsControl) {
			AccordionView accordionView = itemsControl as AccordionView;
			AccordionItem accordionItem = itemsControl as AccordionItem;
			if (accordionItem != null) return accordionItem.AllowFiltering();
			return accordionView == null || accordionView.AllowFiltering();
		}
		public static IEnumerable CreateCollectionViewWrapper(IEnumerable itemsSource) {
			var viewSource = new System.Windows.Data.CollectionViewSource() { Source = itemsSource }; 
			return viewSource.View;
		}
		public static object GetPropertyValue(object item, string path) {
			// Finds the property by exact name (ignoreCase is false); an unknown name gives null.
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(item).Find(path, false);
			return descriptor == null ? null : descriptor.GetValue(item);
		}
		/// <summary>
		/// The filter is cleared only while the action runs and is restored afterwards. If the
		/// action throws, the restore step is not reached.
		/// </summary>
		public static void DoActionWithoutFilter(this ItemCollection collection, Action<ItemCollection> action) {
			var filterPrev = collection.Filter;
			if (collection.CanFilter)
				collection.Filter = null;
			if (action != null)
				action(collection);
			if (collection.CanFilter)
				collection.Filter = filterPrev;
		}
		/// <summary>
		/// Returns the smallest of maxVisibleItems, officeBarMaxVisibleItems when it is zero or
		/// more, a height limit when collapsed, and interactiveVisibleItems if given. For example,
		/// height 500, splitter 10, button 40 and itemHeight 36 give (450 × 0.4) / 36 = 5. With
		/// maxVisibleItems 8 the result is 5, and with interactiveVisibleItems 3 it is 3.
		/// </summary>
		public static int CalculateMaxVisibleItems(AccordionControl accordion, Func<AccordionControl, double> getAccordionHeight, double splitterHeight, double popupMenuButtonHeight, double itemHeight, int maxVisibleItems, int? interactiveVisibleItems = null) {
			int officeBarMaxVisibleItems = accordion != null && accordion.officeBarMaxVisibleItems > -1 ? accordion.officeBarMaxVisibleItems : int.MaxValue;
			int maxOfficeBarItems = Math.Min(officeBarMaxVisibleItems, maxVisibleItems);
			// An expanded or missing accordion is limited only by the item counts, not by height.
			if (accordion == null || accordion.IsExpanded) return maxOfficeBarItems;
			int accordionHeightMaxItems = itemHeight > 0 ? (int)((getAccordionHeight(accordion) - splitterHeight - popupMenuButtonHeight) * overflowItemsSummaryHeightRatio / itemHeight) : int.MaxValue;
			// A height count of zero or less means there is no height limit, rather than zero
			// items.
			int maxItems = Math.Min(maxOfficeBarItems, accordionHeightMaxItems > 0 ? accordionHeightMaxItems : int.MaxValue);
			if (!interactiveVisibleItems.HasValue) return maxItems;
			return Math.Min(interactiveVisibleItems.Value, maxItems);
		}
		public static void UpdateSummaryItemPosition(ObservableCollection<object> collection, object summaryCollapsedItem, AccordionControl accordion) {
			// Position None, which is also forced in navigation pane show-items mode, removes the
			// summary item.
			SummaryItemPosition position = GetActualSummaryItemPosition(accordion);
			int index = collection.IndexOf(summaryCollapsedItem);
			if (position == SummaryItemPosition.None && index != -1) {
				collection.Remove(summaryCollapsedItem);
				return;
			}
			// Bottom places the summary last; any other position other than None places it first.
			// Inserting uses Count, while moving uses Count - 1.
			if (position != SummaryItemPosition.None && index != -1)
				collection.Move(index, (int)position == (int)SummaryItemPosition.Bottom ? collection.Count() - 1 : 0);
			else if (position != SummaryItemPosition.None && index == -1)
				collection.Insert((int)position == (int)SummaryItemPosition.Bottom ? collection.Count() : 0, summaryCollapsedItem);
		}
		public static void SetSingleCollapsedItem(ObservableCollection<object> collection, AccordionControl accordion) {
			// Applies only in navigation pane show-items mode, and only when the view and the
			// selected root item's container both exist.
			if (!AccordionHelper.IsNavigationPaneShowItemsMode(accordion)) return;
			accordion.View.Return(x => x.GetActualContainer(accordion.SelectedRootItem), () => null).Do(y => {
				UpdateColapsedItemPosition(collection, y, accordion);
			});
		}
		public static void UpdateColapsedItemPosition(ObservableCollection<object> collection, AccordionItem item, AccordionControl accordion, bool forceRemoveItem = false) {
			SummaryItemPosition position = GetActualSummaryItemPosition(accordion);
			// forceRemoveItem only removes; the insertion below is skipped in that case.
			if (forceRemoveItem || !GetActualShowInCollapsedMode(item, accordion))
				if (collection.Contains(item))
					collection.Remove(item);
			if (GetActualShowInCollapsedMode(item, accordion) && !collection.Contains(item) && !forceRemoveItem)
				collection.Insert((int)position == (int)SummaryItemPosition.Bottom && AccordionHelper.GetSummaryItem(collection, accordion) != null ? collection.Count() - 1 : collection.Count(), item);
		}
		/// <summary>
		/// With a null or empty old list this returns the new list's first element. Otherwise it
		/// returns the first new element not in the old list, but only if the new list grew. For
		/// example, [A, B] to [A, B, C] gives C, while [A, B] to [A, C] gives null.
		/// </summary>
		public static object GetAddedItem(IList<object> oldCollection, IList<object> newCollection) {
			if (oldCollection == null || !oldCollection.Any()) {
				if (newCollection != null) return newCollection.FirstOrDefault();
			}
			if (newCollection == null || !newCollection.Any() || newCollection.Count() <= oldCollection.Count()) return null;
			return newCollection.Except(oldCollection).FirstOrDefault();
		}
		public static IList<object> CreateCollectionWithNewAccordionItem(IList<object> oldCollection, IList<object> availableItems, object addedItem, AccordionControl accordion) {
			// The old collection is returned unchanged unless the added item is available and not
			// already present.
			if (!(ItemExists(availableItems, addedItem, accordion) && !ItemExists(oldCollection, addedItem, accordion)))
				return oldCollection;
			// Only the summary item survives from the old collection, so the result holds at most
			// the summary and the one new container.
			var collection = (oldCollection ?? new List<object>()).Where(x => IsSummaryItem(x, accordion)).ToList();
			// Containers match the added item by identity in unbound mode, or by the data item
			// they represent otherwise.
			object item = availableItems.Where(x => !IsSummaryItem(x, accordion)).First(x => (IsUnboundMode(accordion) ? (AccordionItem)x : GetItemFromContainer((AccordionItem)x)) == addedItem);
			collection.Add(item);
			return collection;
		}
		public static IList<object> CreateCollectionWithoutItem(IList<object> oldCollection, object removedItem, AccordionControl accordion) {
			IList<object> newCollection = oldCollection;
			if (!ItemExists(oldCollection, removedItem, accordion))
				return newCollection;
			// Removing the summary drops only the summary. Otherwise every container that is, or
			// represents, the removed item is dropped, and the summary is kept.
			if (IsSummaryItem(removedItem, accordion)) return newCollection.Where(x => !IsSummaryItem(x, accordion)).ToList();
			return newCollection.Where(x => IsSummaryItem(x, accordion) || (removedItem is AccordionItem ? (AccordionItem)x != removedItem : GetItemFromContainer((AccordionItem)x) != removedItem)).ToList();
		}
		/// <summary>
		/// Null input gives false. The summary is matched directly, an AccordionItem among the
		/// containers by reference, and a data item through the containers' data items; entries
		/// that are not AccordionItem are ignored.
		/// </summary>
		public static bool ItemExists(IList<object> collection, object item, AccordionControl accordion) {
			if (item == null || collection == null) return false;
			if (IsSummaryItem(item, accordion)) return collection.Contains(item);
			if (item is AccordionItem) return collection.Where(x => x is AccordionItem).Contains((AccordionItem)item);
			return collection.Where(x => x is AccordionItem).Select(x => GetItemFromContainer((AccordionItem)x)).Contains(item);
		}
		public static bool SelectedItemsContainsItem(IList<object> selectedItems, object clickedItem) {
			if (selectedItems == null || clickedItem == null) return false;
			return selectedItems.Contains(clickedItem);
		}
		public static bool CanClosePopupOnUnselectedItemClick(AccordionItem item, CollapsedItemClickAction collapsedItemClickAction, int itemLevel = 0) {
			// True only for a leaf at the given level (root by default) under the ShowItems
			// action.
			return item != null && collapsedItemClickAction == CollapsedItemClickAction.ShowItems && item.ItemLevel == itemLevel && !item.HasItems;
		}
		public static object GetClickedItem(ListBoxEdit selector, UIElement clickedElement, out ListBoxEditItem parentItem) {
			// parentItem is set even when null is returned; a result comes only when the click
			// lies inside the selector and within a list item.
			bool isInternalElement = LayoutHelper.IsChildElement(selector, clickedElement);
			parentItem = LayoutHelper.FindParentObject<ListBoxEditItem>(clickedElement);
			if (!isInternalElement || parentItem == null) return null;
			return parentItem.DataContext;
		}
		public static void DoOnRootContainers(AccordionDataController dataController, AccordionView view, Action<AccordionItem> action) {
			if (dataController == null || view == null) return;
			// Root items without a realized container are skipped.
			dataController.RootItems.ForEach((rootItem) => {
				AccordionItem item = view.GetActualContainer(rootItem);
				item.Do(x => {
					action(x);
				});
			});
		}
		public static object GetSummaryItem(IList<object> collection, AccordionControl accordion) { return collection.Return(x => x.FirstOrDefault(y => IsSummaryItem(y, accordion)), () => null); }
		public static bool IsSummaryItem(object item, AccordionControl accordion) { return item == accordion.SummaryCollapsedItem; }
		public static bool IsNavigationPaneSelectMode(this AccordionControl accordion) { return accordion.ActualViewMode == AccordionViewMode.NavigationPane && accordion.CollapsedItemClickAction == CollapsedItemClickAction.Select; }
		public static bool IsNavigationPaneShowItemsMode(AccordionControl accordion) { return accordion.ActualViewMode == AccordionViewMode.NavigationPane && accordion.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems; }
		/// <summary>
		/// Navigation pane show-items mode forces None, whatever SummaryItemPosition is set to.
		/// </summary>
		static SummaryItemPosition GetActualSummaryItemPosition(AccordionControl accordion) { return IsNavigationPaneShowItemsMode(accordion) ? SummaryItemPosition.None : accordion.SummaryItemPosition; }
		public static void MoveContent(ContentControl source, ContentControl target) {
			// Nothing moves when the target already has content. The source is cleared before the
			// target is set, since a UIElement can have only one logical parent.
			if (target.Content != null) return;
			object content = source.Content;
			source.Content = null;
			target.Content = content;
		}
		public static UIElement CloneUIElement(UIElement element) {
			// The round trip through XamlWriter and XamlReader builds a new element tree, which is
			// only as complete as what XamlWriter serializes.
			string xamlText = XamlWriter.Save(element);
			StringReader stringReader = new StringReader(xamlText);
			XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings());
			return (UIElement)XamlReader.Load(xmlReader);
		}
		public static bool GetActualShowInCollapsedMode(AccordionItem item, AccordionControl accordion) {
			// Sub-items, and calls without an accordion, use the item's own flag. A root item
			// shows when it displays sub-items under the ShowItems action, or when its flag is set
			// outside the navigation pane view.
			if (item.ItemLevel > 0 || accordion == null) return item.ShowInCollapsedMode;
			return item.ItemVisibilityMode == ItemVisibilityMode.ShowSubItems && accordion.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems || (item.ShowInCollapsedMode && !(accordion.ActualViewMode == AccordionViewMode.NavigationPane));
		}
		public static bool? KeepItemOnNavigationPaneSelectMode(AccordionItem accordionItem, AccordionControl accordion, DevExpress.Xpf.Accordion.Native.AccordionDataController dataController) {
			// Null means the rule does not apply. Root items are never kept, and a sub-item is
			// kept only when the first ancestor returned by GetAncestors is the selected root
			// item.
			if (!IsNavigationPaneSelectMode(accordion)) return null;
			if (accordionItem.ItemLevel == 0) return false;
			object item = accordion.IsUnboundMode() ? accordionItem : GetItemFromContainer(accordionItem);
			return accordion.SelectedRootItem == dataController.GetAncestors(item, false).First();
		}
	}
}
