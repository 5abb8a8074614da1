/*
 * Registers AccordionControl and AccordionItem with the module-injection StrategyManager as
 * selector targets and supplies wrappers that adapt them to the selector interfaces. Each wrapper
 * forwards ItemsSource and templates to its target and keeps its own SelectedItem. That value is
 * pushed to the accordion when set and pulled back from accordion selection events, but only for
 * items found in ItemsSource. The control wrapper chooses between SelectedItem and
 * SelectedRootItem by view mode. The item wrapper reaches its hosting AccordionControl through a
 * binding-driven controller, because that host can change.
 */
namespace DevExpress.Mvvm.UI.ModuleInjection {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using DevExpress.Xpf.Accordion;
    using DevExpress.Xpf.Core;

    public static class AccordionStrategyRegistrator {
        /// <summary>
        /// Maps the control type to a SelectorStrategy that uses AccordionControlWrapper for all
        /// target access.
        /// </summary>
        public static void RegisterAccordionControlStrategy() {
            StrategyManager.Default.RegisterStrategy<AccordionControl, SelectorStrategy<AccordionControl,
                AccordionControlWrapper>>();
        }    

        public static void RegisterAccordionItemStrategy() {
            StrategyManager.Default.RegisterStrategy<AccordionItem, SelectorStrategy<AccordionItem,
                AccordionItemWrapper>>();
        }
    }

    public class AccordionControlWrapper : ISelectorWrapper<AccordionControl>, IItemsControlWrapper<AccordionControl>, ITargetWrapper<AccordionControl> {
        private AccordionControl target;
        private object selectedItem;

        /// <summary>
        /// Assigning the same instance again does nothing, so event handlers are never subscribed
        /// twice.
        /// </summary>
        public AccordionControl Target {
            get { return target; }
            set {
                if(target == value) {
                    return;
                }
                var old = target;
                target = value;
                OnTargetChanged(old, target);
            }
        }

        /// <summary>
        /// These pass through to Target and throw NullReferenceException if Target is not set.
        /// </summary>
        public object ItemsSource {
            get { return Target.ItemsSource; }
            set { Target.ItemsSource = (IEnumerable)value; }
        }

        public DataTemplate ItemTemplate {
            get { return Target.ItemTemplate; }
            set { Target.ItemTemplate = value; }
        }

        public DataTemplateSelector ItemTemplateSelector {
            get { return Target.ItemTemplateSelector; }
            set { Target.ItemTemplateSelector = value; }
        }

        public object SelectedItem {
            get { return selectedItem; }
            set {
                // Stops the feedback loop: a Target selection event calls Select, which sets this
                // property, which sets Target again. When the event comes back with the same item,
                // this check ends the loop.
                if(selectedItem == value) {
                    return;
                }
                var old = selectedItem;
                selectedItem = value;
                OnSelectedItemChanged(old, selectedItem);
            }
        }

        public event EventHandler SelectionChanged;

        protected virtual void OnTargetChanged(AccordionControl oldTarget, AccordionControl newTarget) {
            if(oldTarget != null) {
                oldTarget.SelectedItemChanged -= OnTargetSelectedItemChanged;
                oldTarget.SelectedRootItemChanged -= OnTargetSelectedRootItemChanged;
            }
            if(newTarget != null) {
                newTarget.SelectedItemChanged += OnTargetSelectedItemChanged;
                newTarget.SelectedRootItemChanged += OnTargetSelectedRootItemChanged;
            }
        }

        protected virtual void OnSelectedItemChanged(object oldValue, object newValue) {
            // Accordion mode selects through SelectedItem, and any other mode selects through
            // SelectedRootItem.
            if(Target.ViewMode == AccordionViewMode.Accordion) {
                Target.SelectedItem = newValue;
            }
            else {
                Target.SelectedRootItem = newValue;
            }
            if(SelectionChanged != null) {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        private void OnTargetSelectedItemChanged(object sender, AccordionSelectedItemChangedEventArgs e) {
            // Each event is honoured only in its matching view mode, so root selection and item
            // selection never overwrite each other.
            if(Target.ViewMode != AccordionViewMode.Accordion) {
                return;
            }
            Select(e.NewItem);
        }

        private void OnTargetSelectedRootItemChanged(object sender, AccordionSelectedRootItemChangedEventArgs e) {
            if(Target.ViewMode != AccordionViewMode.NavigationPane) {
                return;
            }
            Select(e.NewItem);
        }

        private void Select(object item) {
            // When ItemsSource is null or not enumerable, the event is ignored and the previous
            // SelectedItem is kept.
            if(!(ItemsSource is IEnumerable)) {
                return;
            }
            // Items not present in ItemsSource, such as nested children, clear the selection
            // instead of being stored. The check is a linear scan.
            if(item != null && ((IEnumerable)ItemsSource).OfType<object>().Contains(item)) {
                SelectedItem = item;
            } else {
                SelectedItem = null;
            }
        }
    }

    public class AccordionItemWrapper : ISelectorWrapper<AccordionItem>, IItemsControlWrapper<AccordionItem>, ITargetWrapper<AccordionItem> {
        private AccordionItem target;
        private object selectedItem;
        /// <summary>
        /// Follows the AccordionControl that currently hosts Target and relays its selection
        /// changes.
        /// </summary>
        private AccordionItemSelectionController selectionController;

        public AccordionItem Target {
            get { return target; }
            set {
                if(target == value) {
                    return;
                }
                var old = target;
                target = value;
                OnTargetChanged(old, target);
            }
        }

        public object ItemsSource {
            get { return Target.ItemsSource; }
            set { Target.ItemsSource = (IEnumerable)value; }
        }

        public DataTemplate ItemTemplate {
            get { return Target.ItemTemplate; }
            set { Target.ItemTemplate = value; }
        }

        public DataTemplateSelector ItemTemplateSelector {
            get { return Target.ItemTemplateSelector; }
            set { Target.ItemTemplateSelector = value; }
        }

        public object SelectedItem {
            get { return selectedItem; }
            set {
                if(selectedItem == value) {
                    return;
                }
                var old = selectedItem;
                selectedItem = value;
                OnSelectedItemChanged(old, selectedItem);
            }
        }

        public event EventHandler SelectionChanged;

        protected virtual void OnTargetChanged(AccordionItem oldTarget, AccordionItem newTarget) {
            // The old controller is unhooked and disposed before a new one is built for the new
            // target. A null target gets no new controller.
            if(selectionController != null) {
                selectionController.SelectedItemChanged -= OnAccordionControlSelectedItemChanged;
                selectionController.Dispose();
            }
            if(newTarget != null) {
                selectionController = new AccordionItemSelectionController(newTarget);
                selectionController.SelectedItemChanged += OnAccordionControlSelectedItemChanged;
            }
        }

        protected virtual void OnSelectedItemChanged(object oldValue, object newValue) {
            // If the item is not inside an accordion view, the selection is only stored locally;
            // SelectionChanged still fires.
            var view = AccordionView.GetCurrentView(Target);
            if(view != null && view.Accordion != null) {
                view.Accordion.SelectedItem = newValue;
            }
            if(SelectionChanged != null) {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        private void OnAccordionControlSelectedItemChanged(object sender, ValueChangedEventArgs<object> e) {
            Select(e.NewValue);
        }

        private void Select(object item) {
            if(!(ItemsSource is IEnumerable)) {
                return;
            }
            if(item != null && ((IEnumerable)ItemsSource).OfType<object>().Contains(item)) {
                SelectedItem = item;
            } else {
                SelectedItem = null;
            }
        }

        /// <summary>
        /// A DependencyObject, so that a binding can keep Accordion pointing at the item's current
        /// host and the change callback can move the subscription.
        /// </summary>
        class AccordionItemSelectionController : DependencyObject {
            public static readonly DependencyProperty AccordionProperty;
            public AccordionControl Accordion {
                get { return (AccordionControl)GetValue(AccordionProperty); }
                set { SetValue(AccordionProperty, value); }
            }

            static AccordionItemSelectionController() {
                DevExpress.Mvvm.UI.Native.DependencyPropertyRegistrator<AccordionItemSelectionController>.New()
                    .Register(x => x.Accordion, out AccordionProperty, (AccordionControl)null,
                        (x, oldValue, newValue) => { x.OnAccordionChanged(oldValue, newValue); });
            }

            public AccordionItemSelectionController(AccordionItem item) {
                Binding accordionBinding = new Binding() {
                    Path = new PropertyPath("(0)." + AccordionView.AccordionProperty.Name, AccordionView.CurrentViewProperty),
                    Source = item,
                    Mode = BindingMode.OneWay,
                };
                BindingOperations.SetBinding(this, AccordionProperty, accordionBinding);
            }

            public void Dispose() {
                // Setting a local value replaces the binding, which fires OnAccordionChanged with
                // null and removes the event subscription.
                Accordion = null;
            }

            void OnAccordionChanged(AccordionControl oldValue, AccordionControl newValue) {
                // Moving the subscription on each change means only the current host's selection
                // events are relayed.
                if(oldValue != null) {
                    oldValue.SelectedItemChanged -= OnSelectedItemChanged;
                }
                if(newValue != null) {
                    newValue.SelectedItemChanged += OnSelectedItemChanged;
                }
            }

            void OnSelectedItemChanged(object sender, AccordionSelectedItemChangedEventArgs e) {
                if(SelectedItemChanged != null) {
                    // Repackages the accordion's old and new items as a ValueChangedEventArgs for
                    // the wrapper.
                    SelectedItemChanged(this, new ValueChangedEventArgs<object>(e.OldItem, e.NewItem));
                }
            }

            public event ValueChangedEventHandler<object> SelectedItemChanged;
        }
    }
}
