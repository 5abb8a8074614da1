/*
 * Four WPF behaviors adjust accordion item visuals and layout from bound parameters. The
 * foreground behavior recomputes a ContentControl's Foreground whenever any of its properties
 * change, letting the control's Tag override the default brush. The offset behavior sets a column
 * width that acts as the item indent. The resize behavior keeps a content row and an overflow row
 * at a constant combined height while a bound drag flag is true. The hover behavior toggles the
 * owner list's highlighting on mouse enter and leave. Each behavior wires its handlers in
 * OnAttached and reads its state from the attached element.
 */
namespace DevExpress.Xpf.Accordion {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Mvvm.UI;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Xpf.Accordion.Native;
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Mvvm.UI.Interactivity.Internal;
    using System.ComponentModel;
    using System.Windows.Automation.Peers;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Editors.Helpers;
    using DevExpress.Xpf.Accordion.Utils;

    /// <summary>
    /// Picks the foreground of an accordion item's content from the item type, a set of default
    /// brushes and an optional Tag override.
    /// </summary>
    public class AccordionItemForegroundBehavior : Behavior<ContentControl> {
        public static readonly DependencyProperty ItemDefaultForegroundProperty;
        public static readonly DependencyProperty RootItemDefaultForegroundProperty;
        public static readonly DependencyProperty TextDefaultForegroundProperty;
        public static readonly DependencyProperty ForegroundProperty;
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty ContentTagProperty;

        static AccordionItemForegroundBehavior() {
            // Every property funnels into OnParameterChanged, so the brush is recomputed from the
            // full set of values whichever one changes, in any order.
            DependencyPropertyRegistrator<AccordionItemForegroundBehavior>.New()
                .Register(x => x.ItemDefaultForeground, out ItemDefaultForegroundProperty, (Brush)null,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.RootItemDefaultForeground, out RootItemDefaultForegroundProperty, (Brush)null,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.TextDefaultForeground, out TextDefaultForegroundProperty, (Brush)null,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.Foreground, out ForegroundProperty, (Brush)null,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.SubItem,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.ContentTag, out ContentTagProperty, (object)null,
                    x => { x.OnParameterChanged(); });
        }

        public Brush ItemDefaultForeground {
            get { return (Brush)GetValue(ItemDefaultForegroundProperty); }
            set { SetValue(ItemDefaultForegroundProperty, value); }
        }

        public Brush RootItemDefaultForeground {
            get { return (Brush)GetValue(RootItemDefaultForegroundProperty); }
            set { SetValue(RootItemDefaultForegroundProperty, value); }
        }

        public Brush TextDefaultForeground {
            get { return (Brush)GetValue(TextDefaultForegroundProperty); }
            set { SetValue(TextDefaultForegroundProperty, value); }
        }

        public Brush Foreground {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public AccordionItemType ItemType {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        public object ContentTag {
            get { return GetValue(ContentTagProperty); }
            set { SetValue(ContentTagProperty, value); }
        }

        protected override void OnAttached() {
            base.OnAttached();
            // Binding the control's Tag into ContentTag makes a Tag change fire
            // OnParameterChanged, so a Tag brush set later still takes effect.
            BindingOperations.SetBinding(this, ContentTagProperty, new Binding("Tag") { Source = AssociatedObject, Mode = BindingMode.OneWay });
            OnParameterChanged();
        }

        protected override void OnDetaching() {
            base.OnDetaching();
            BindingOperations.ClearBinding(this, ContentTagProperty);
        }

        void OnParameterChanged() {
            // Nothing is applied until the control is attached and all four brushes are set.
            // Wrapper items are left with whatever Foreground they already had.
            if(AssociatedObject == null || ItemDefaultForeground == null || RootItemDefaultForeground == null || Foreground == null
                || TextDefaultForeground == null || ItemType == AccordionItemType.Wrapper) {
                return;
            }
            // SubItem uses the item default, and any other non-Wrapper type uses the root default.
            SetForeground(ItemType == AccordionItemType.SubItem ? ItemDefaultForeground : RootItemDefaultForeground);
        }

        void SetForeground(Brush defaultForeground) {
            // Brush does not overload ==, so this is a reference check. If Foreground is the very
            // TextDefaultForeground instance, it counts as not customised and the Tag brush, or
            // else the default, is used. Any other Foreground wins. For example, with Foreground
            // set to a distinct red brush, red is applied whatever Tag holds.
            AssociatedObject.Foreground = Foreground == TextDefaultForeground ? (Brush)(ContentTag ?? defaultForeground) : Foreground;
        }
    }

    /// <summary>
    /// Sets an item's indent by writing a computed pixel width into the attached ColumnDefinition.
    /// </summary>
    public class AccordionItemOffsetBehavior : Behavior<ColumnDefinition> {
        public static readonly DependencyProperty OffsetProperty;
        public static readonly DependencyProperty ItemLevelProperty;
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty IsTouchEnabledProperty;
        public static readonly DependencyProperty RootItemDisplayModeProperty;
        public static readonly DependencyProperty RemoveOffsetProperty;

        static AccordionItemOffsetBehavior() {
            DependencyPropertyRegistrator<AccordionItemOffsetBehavior>.New()
                .Register(x => x.Offset, out OffsetProperty, 0d,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.ItemLevel, out ItemLevelProperty, 0,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.SubItem,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.IsTouchEnabled, out IsTouchEnabledProperty, false,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.RootItemDisplayMode, out RootItemDisplayModeProperty, RootItemDisplayMode.Group,
                    x => { x.OnParameterChanged(); })
                .Register(x => x.RemoveOffset, out RemoveOffsetProperty, false,
                    x => { x.OnParameterChanged(); });
        }

        public AccordionItemOffsetBehavior() {
            // Makes the behavior run in the designer as well, so indents show there too.
            InteractionHelper.SetBehaviorInDesignMode(this, InteractionBehaviorInDesignMode.AsWellAsNotInDesignMode);
        }

        public double Offset {
            get { return (double)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }
        /// <summary>
        /// Plain CLR property with no change callback: changing it alone does not resize the column
        /// until another parameter changes or the behavior is reattached.
        /// </summary>
        public double TouchOffset { get; set; }
        public int ItemLevel {
            get { return (int)GetValue(ItemLevelProperty); }
            set { SetValue(ItemLevelProperty, value); }
        }
        public AccordionItemType ItemType {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public bool IsTouchEnabled {
            get { return (bool)GetValue(IsTouchEnabledProperty); }
            set { SetValue(IsTouchEnabledProperty, value); }
        }
        public RootItemDisplayMode RootItemDisplayMode {
            get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
            set { SetValue(RootItemDisplayModeProperty, value); }
        }
        public bool RemoveOffset {
            get { return (bool)GetValue(RemoveOffsetProperty); }
            set { SetValue(RemoveOffsetProperty, value); }
        }
        protected override void OnAttached() {
            base.OnAttached();
            DesignerProperties.SetIsInDesignMode(AssociatedObject, false);
            OnParameterChanged();
        }
        void OnParameterChanged() {
            // Property callbacks can fire before attachment, and then no column exists to write
            // to, so the width is applied only when a column is attached.
            AssociatedObject.Do(x =>
                x.Width = new GridLength(CalculateOffset(Offset, TouchOffset, IsTouchEnabled, ItemType, ItemLevel, RootItemDisplayMode, RemoveOffset)));
        }
        /// <summary>
        /// The offset is the same for every level from 2 down and is not multiplied by level. With
        /// offset 16, touch offset 20 and touch on: level 0 gives 0, level 1 in Group mode gives 0,
        /// level 1 in another mode gives 20 unless removeOffset is set, and level 3 gives 20.
        /// </summary>
        static double CalculateOffset(double offset, double touchOffset, bool isTouchEnabled, AccordionItemType itemType, int itemLevel, RootItemDisplayMode rootItemDisplayMode, bool removeOffset) {
            double result = isTouchEnabled ? touchOffset : offset;
            if(itemType == AccordionItemType.Wrapper || itemLevel == 0 || (itemLevel == 1 && (rootItemDisplayMode == RootItemDisplayMode.Group || removeOffset))) {
                return 0d;
            }
            return result;
        }
    }

    /// <summary>
    /// While a splitter drag is in progress, shrinks or grows the content row against the overflow
    /// control's row so their combined height stays fixed.
    /// </summary>
    public class AccordionResizeBehavior : Behavior<Grid> {
        /// <summary>
        /// Sum of the content and overflow row heights captured when a drag starts; it is 0 when no
        /// drag is active.
        /// </summary>
        double startHeight;
        RowDefinition contentRow;
        RowDefinition overflowControlRow;

        public static readonly DependencyProperty OverflowControlProperty =
            DependencyProperty.Register("OverflowControl", typeof(Control), typeof(AccordionResizeBehavior),
                new PropertyMetadata(null, (d, e) => ((AccordionResizeBehavior)d).OnOverflowControlChanged((Control)e.OldValue, (Control)e.NewValue)));

        /// <summary>
        /// Bound one-way to the overflow control's IsSplitterDragging, so it is true exactly while
        /// that flag is true.
        /// </summary>
        private static readonly DependencyProperty ForceResizeProperty =
            DependencyProperty.Register("ForceResize", typeof(bool), typeof(AccordionResizeBehavior),
                new PropertyMetadata(false, (d, e) => ((AccordionResizeBehavior)d).OnForceResizeChanged()));

        public Control OverflowControl {
            get { return (Control)GetValue(OverflowControlProperty); }
            set { SetValue(OverflowControlProperty, value); }
        }

        private bool ForceResize {
            get { return (bool)GetValue(ForceResizeProperty); }
            set { SetValue(ForceResizeProperty, value); }
        }

        /// <summary>
        /// Index into the grid's RowDefinitions of the row to resize; it must be in range or the
        /// lookup throws ArgumentOutOfRangeException.
        /// </summary>
        public int ContentRowIndex { get; set; }

        protected override void OnAttached() {
            base.OnAttached();
            // Row definitions declared in markup may not yet exist before initialization, so the
            // lookup is deferred to the Initialized event when needed.
            if(AssociatedObject.IsInitialized) {
                GetContentRow();
            }
            else {
                AssociatedObject.Initialized += OnAssociatedObjectInitialized;
            }
        }

        void OnAssociatedObjectInitialized(object sender, EventArgs e) {
            GetContentRow();
        }

        void GetContentRow() {
            contentRow = AssociatedObject.RowDefinitions[ContentRowIndex];
        }

        protected override void OnDetaching() {
            AssociatedObject.Initialized -= OnAssociatedObjectInitialized;
            OverflowControl.Do(x => x.SizeChanged -= OnOverflowControlSizeChanged);
            BindingOperations.ClearBinding(this, ForceResizeProperty);
            base.OnDetaching();
        }

        void OnOverflowControlChanged(Control oldValue, Control newValue) {
            if(oldValue != null) {
                oldValue.SizeChanged -= OnOverflowControlSizeChanged;
                BindingOperations.ClearBinding(this, ForceResizeProperty);
            }
            // In design mode no handler or binding is set, so no resizing happens in the designer.
            if(newValue != null && !this.IsInDesignMode()) {
                newValue.SizeChanged += OnOverflowControlSizeChanged;
                BindingOperations.SetBinding(this, ForceResizeProperty, 
                    new Binding(AccordionOverflowControl.IsSplitterDraggingProperty.Name) { Source = newValue, Mode = BindingMode.OneWay });
                // The row is taken from the overflow control's Grid.Row when it is assigned. A
                // later change to that Grid.Row is not followed.
                overflowControlRow = AssociatedObject.RowDefinitions[Grid.GetRow(newValue)];
            }
        }

        void OnOverflowControlSizeChanged(object sender, SizeChangedEventArgs e) {
            // Acts only during a drag and only on height changes; width-only changes are ignored.
            if(ForceResize && e.HeightChanged) {
                // Example: start total 400 and the overflow row grows to 150, so the content row
                // becomes 250. With MinHeight 300, it is clamped to 300.
                contentRow.SetValue(RowDefinition.HeightProperty,
                    new GridLength(Math.Max(contentRow.MinHeight, startHeight - overflowControlRow.ActualHeight)));
            }
        }

        void OnForceResizeChanged() {
            if(ForceResize) {
                // Capturing the total at drag start is what lets each size change give the content
                // row exactly the remaining height.
                startHeight = contentRow.ActualHeight + overflowControlRow.ActualHeight;
            }
            else {
                startHeight = 0d;
                // After the drag the content row returns to star sizing, so it again fills
                // whatever space is left.
                contentRow.Height = new GridLength(1, GridUnitType.Star);
            }
        }
    }

    /// <summary>
    /// Turns off hover highlighting for list items that would not react to a click, and turns it
    /// back on when the mouse leaves.
    /// </summary>
    public class CollapsedItemHoverSuppressBehavior: Behavior<ListBoxEditItem> {
        /// <summary>
        /// Cached so OnDetaching unsubscribes from the same instance it subscribed to.
        /// </summary>
        ListBoxEditItem item;

        protected override void OnAttached() {
            base.OnAttached();
            item = AssociatedObject;
            item.MouseEnter += OnMouseEnter;
            item.MouseLeave += OnMouseLeave;
        }

        protected override void OnDetaching() {
            item.MouseEnter -= OnMouseEnter;
            item.MouseLeave -= OnMouseLeave;
            base.OnDetaching();
        }

        void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            AccordionControl accordion = GetAccordion();
            // Summary items, and items outside any accordion view, leave the highlighting setting
            // unchanged.
            if(accordion == null || AccordionHelper.IsSummaryItem(item.DataContext, accordion)) {
                return;
            }
            // The cast assumes every non-summary item's DataContext is an AccordionItem.
            AccordionItem accordionItem = (AccordionItem)item.DataContext;
            if(accordion.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
                // With ShowItems, only items that have children react to a click, so leaf items
                // get no highlight.
                SuppressHighlighting(!accordionItem.HasItems);
            } else {
                // In other click modes, highlighting is suppressed only when the item can neither
                // be selected nor run a command.
                SuppressHighlighting(!accordion.View.CanSelectContainer(accordionItem) && !accordionItem.HasExecutableCommand());
            }
        }
        void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            // Leaving always re-enables highlighting, so a suppressed state never outlives the
            // hover.
            SuppressHighlighting(false);
        }
        void SuppressHighlighting(bool value) {
            // The flag is inverted: suppressing means AllowItemHighlighting is false. An item
            // without an owner is ignored.
            item.Owner.Do(x => x.AllowItemHighlighting = !value);
        }
        AccordionControl GetAccordion() {
            AccordionView view = AccordionView.GetCurrentView(item);
            return view == null ? null : view.Accordion;
        }
    }
}
