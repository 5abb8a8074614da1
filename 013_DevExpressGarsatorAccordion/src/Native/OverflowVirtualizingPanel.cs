/*
 * Shows at most MaxVisibleItems children (default 3, negative values coerced to 0) and collapses
 * further children from the last one when space runs out. Children past the limit are collapsed
 * and left out of every visibility pass. After each pass, the DataContexts of all collapsed
 * children are published as CollapsedItems. Orientation follows the accordion's expanded state
 * through a binding: horizontal when expanded, vertical otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Accordion.Native {
    public class OverflowVirtualizingPanel : CollapsedAccordionVirtualizingPanel {
        public static readonly DependencyProperty MaxVisibleItemsProperty =
            DependencyProperty.Register("MaxVisibleItems", typeof(int), typeof(OverflowVirtualizingPanel),
                new PropertyMetadata(3,
                    (d, e) => ((OverflowVirtualizingPanel)d).OnMaxVisibleItemsChanged(),
                    (d, e) => ((OverflowVirtualizingPanel)d).CoerceMaxVisibleItems((int)e)));

        public static readonly DependencyProperty CollapsedItemsProperty =
                    DependencyProperty.Register("CollapsedItems", typeof(IList<AccordionItem>), typeof(OverflowVirtualizingPanel),
                        new PropertyMetadata(null));
        /// <summary>
        /// Bound in the constructor to the current view's Accordion.IsExpandedView. Its change
        /// callback switches Orientation.
        /// </summary>
        private static readonly DependencyProperty IsAccordionExpandedProperty =
            DependencyProperty.Register("IsAccordionExpanded", typeof(bool), typeof(OverflowVirtualizingPanel),
                new PropertyMetadata(true, (d, e) => ((OverflowVirtualizingPanel)d).IsAccordionExpandedChanged()));

        #region dependency properties
        public int MaxVisibleItems {
            get { return (int)GetValue(MaxVisibleItemsProperty); }
            set { SetValue(MaxVisibleItemsProperty, value); }
        }
        public IList<AccordionItem> CollapsedItems {
            get { return (IList<AccordionItem>)GetValue(CollapsedItemsProperty); }
            set { SetValue(CollapsedItemsProperty, value); }
        }
        private bool IsAccordionExpanded {
            get { return (bool)GetValue(IsAccordionExpandedProperty); }
            set { SetValue(IsAccordionExpandedProperty, value); }
        }
        #endregion

        private int CoerceMaxVisibleItems(int e) {
            // Example: -2 becomes 0, and then IterateChildren collapses every child.
            return e >= 0 ? e : 0;
        }
        private void OnMaxVisibleItemsChanged() {
            this.InvalidateMeasure();
        }
        private void IsAccordionExpandedChanged() {
            this.Orientation = IsAccordionExpanded ? Orientation.Horizontal : Orientation.Vertical;
        }
        public OverflowVirtualizingPanel() {
            // The path resolves the AccordionView.CurrentView attached property on this panel,
            // then Accordion.IsExpandedView. If it cannot resolve, FallbackValue true keeps the
            // horizontal layout.
            SetBinding(IsAccordionExpandedProperty, new Binding() { Path = new PropertyPath("(0).Accordion.IsExpandedView", new object[] {
               AccordionView.CurrentViewProperty }), RelativeSource = RelativeSource.Self, FallbackValue = true, Mode = BindingMode.OneWay });
            // The default and the fallback are both true, so the change callback may never run.
            // This line applies the horizontal layout that true implies, because
            // VirtualizingStackPanel is vertical by default.
            this.Orientation = Orientation.Horizontal;
        }

        protected override void CollapseExtraItems(double summaryLength, double availableLength, Func<UIElement, double> getItemLength) {
            base.CollapseExtraItems(summaryLength, availableLength, getItemLength);
            UpdateCollapsedItems();
        }

        protected override void IterateChildren(Action<FrameworkElement> action) {
            foreach(UIElement item in this.Children) {
                // Children past the limit are collapsed before the action runs. The base reset to
                // visible therefore never reaches them, and they are neither measured nor counted
                // in the total length.
                if(Children.IndexOf(item) >= MaxVisibleItems) {
                    item.Visibility = Visibility.Collapsed;
                    continue;
                }
                action((FrameworkElement)item);
            }
        }

        protected override bool CollapseFromFirstItem() {
            return false;
        }

        protected override Action AllItemsVisible {
            get {
                // Each get returns a new action that refreshes CollapsedItems. This lets the base
                // panel publish the list even when every child fits.
                return () => {
                    UpdateCollapsedItems();
                };
            }
            set {
                base.AllItemsVisible = value;
            }
        }

        void UpdateCollapsedItems() {
            var resultCollection = new List<AccordionItem>();
            // Every collapsed child contributes its DataContext, whether it is past
            // MaxVisibleItems or was collapsed for lack of space. The cast requires that
            // DataContext to be an AccordionItem.
            foreach(UIElement item in Children) {
                if(item.Visibility == Visibility.Collapsed) {
                    resultCollection.Add(GetChildContext(item));
                }
            }
            // A new list is assigned each time instead of the old one being changed in place.
            CollapsedItems = resultCollection;
        }
        AccordionItem GetChildContext(UIElement child) {
            return (AccordionItem)((FrameworkElement)child).DataContext;
        }
    }
}
