/*
 * Collapses the children of a stack panel so that their total length along the orientation fits
 * the available length. On each measure in multiple-children mode, it resets and measures every
 * child first. It then collapses children one by one from one end until the rest fit: from the
 * first child when the accordion's summary items sit at the bottom, otherwise from the last. It
 * also publishes whether exactly one item is left. A lone child can instead be stretched to the
 * whole constraint. Arrange compares the child count recorded during measure and forces another
 * measure if it differs.
 */
namespace DevExpress.Xpf.Accordion.Native {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;

    public class CollapsedAccordionVirtualizingPanel : VirtualizingStackPanel {
        public static readonly DependencyProperty StretchSingleChildProperty;
        public static readonly DependencyProperty AllowCollapseItemsProperty;
        public static readonly DependencyProperty ActualChildrenLengthProperty;
        public static readonly DependencyProperty IsSingleItemVisibleProperty;
        protected const double epsilon = 0.0001D;
        protected const double minChildrenLength = 5.0d;
        private static readonly DependencyPropertyKey IsSingleItemVisiblePropertyKey;

        /// <summary>
        /// Set from Children.Count on each measure and reset to -1 after each arrange. An arrange
        /// with no measure since the previous arrange therefore also counts as a mismatch.
        /// </summary>
        int childrenCountOnMeasure = -1;
        #region properties
        public bool CanCollapseAllChildren { get; set; }
        public bool StretchSingleChild {
            get { return (bool)GetValue(StretchSingleChildProperty); }
            set { SetValue(StretchSingleChildProperty, value); }
        }
        public bool AllowCollapseItems {
            get { return (bool)GetValue(AllowCollapseItemsProperty); }
            set { SetValue(AllowCollapseItemsProperty, value); }
        }
        public double ActualChildrenLength {
            get { return (double)GetValue(ActualChildrenLengthProperty); }
            set { SetValue(ActualChildrenLengthProperty, value); }
        }
        public bool IsSingleItemVisible {
            get { return (bool)GetValue(IsSingleItemVisibleProperty); }
            private set { SetValue(IsSingleItemVisiblePropertyKey, value); }
        }
        protected AccordionView View {
            get { return AccordionView.GetCurrentView(this); }
        }
        #endregion
        static CollapsedAccordionVirtualizingPanel() {
            DependencyPropertyRegistrator<CollapsedAccordionVirtualizingPanel>.New()
                .Register(x => x.StretchSingleChild, out StretchSingleChildProperty, false)
                .Register(x => x.AllowCollapseItems, out AllowCollapseItemsProperty, true)
                .Register(x => x.ActualChildrenLength, out ActualChildrenLengthProperty, 0d)
                .RegisterReadOnly(x => x.IsSingleItemVisible, out IsSingleItemVisiblePropertyKey, out IsSingleItemVisibleProperty, false);
        }
        protected override Size MeasureOverride(Size constraint) {
            if(Children != null) childrenCountOnMeasure = Children.Count;
            if(MultiplyChildrenMode() && AllowCollapseItems) UpdateItemsVisibility(constraint, x => GetLength(x.DesiredSize));
            var innerSize = base.MeasureOverride(constraint);
            if(SingleChildStrechedMode(constraint)) StretchSingleItem(constraint);
            // This sets true whenever exactly one child exists. Only UpdateItemsVisibility and
            // CollapseExtraItems set the value back.
            if(IsSingleChild()) IsSingleItemVisible = true;
            return innerSize;
        }
        protected override Size ArrangeOverride(Size arrangeSize) {
            // Children added or removed after measure have not had their visibility evaluated, so
            // a new measure is requested before they are arranged.
            if(MultiplyChildrenMode() && IsChildrenCountInvalid()) {
                this.InvalidateMeasure();
            }
            ResetChildrenCountOnMeasure();
            return base.ArrangeOverride(arrangeSize);
        }
        void UpdateItemsVisibility(Size availableSize, Func<UIElement, double> getItemLength, bool setAllChildrenVisible = true) {
            var availableLength = GetLength(availableSize);
            var summaryLength = 0.0d;
            var lengths = new List<double>();
            if(setAllChildrenVisible) IterateChildren(x => {
                // NaN restores automatic sizing and undoes any length set by StretchSingleItem, so
                // each child reports its natural length.
                SetLength(double.NaN, x);
                x.Visibility = Visibility.Visible;
            });
            IterateChildren(x => {
                x.Measure(availableSize);
                summaryLength += getItemLength(x);
                lengths.Add(getItemLength(x));
            });
            if(setAllChildrenVisible) CalculateActualChildrenLength(lengths);
            // Collapsing is skipped only when the total fits and more than minChildrenLength (5)
            // is available. Otherwise CollapseExtraItems runs, and its do-while always collapses
            // at least one child.
            if(summaryLength <= availableLength && availableLength > minChildrenLength) {
                AllItemsVisible.Do(x => x());
                IsSingleItemVisible = false;
                return;
            }
            CollapseExtraItems(summaryLength, availableLength, getItemLength);
        }
        protected virtual Action AllItemsVisible { get; set; }
        protected virtual void CollapseExtraItems(double summaryLength, double availableLength, Func<UIElement, double> getItemLength) {
            var firstIndex = GetBeginIndex();
            // An available length of 5 or less counts as 0. Collapsing then continues until
            // nothing is left or IsLastElement reports the boundary.
            var endLength = availableLength > minChildrenLength ? availableLength : 0.0d;
            var visibleChildren = Children.Count;
            // Example: four vertical children 30 high, 70 available, collapsing from the last, and
            // CanCollapseAllChildren false. The total is 120; collapsing index 3 leaves 90, which
            // is more than 70. The loop moves to index 2, and collapsing it leaves 60, which stops
            // the loop with two children visible.
            do {
                var child = Children[firstIndex];
                summaryLength -= getItemLength(child);
                Children[firstIndex].Visibility = Visibility.Collapsed;
                visibleChildren--;
            } while(summaryLength > endLength && !IsLastElement(ref firstIndex));
            IsSingleItemVisible = visibleChildren == 1;
        }
        int GetBeginIndex() {
            return CollapseFromFirstItem() ? 0 : Children.Count - 1;
        }
        /// <summary>
        /// Moves the index one step toward the far end and reports whether it reached the boundary.
        /// Without CanCollapseAllChildren, the last child (going forward) or the first child (going
        /// backward) is never collapsed. With it, collapsing may reach every child.
        /// </summary>
        bool IsLastElement(ref int index) {
            var lastIndex = Children.Count - (CanCollapseAllChildren ? 0 : 1);
            var emptyIndex = CanCollapseAllChildren ? -1 : 0;
            return CollapseFromFirstItem() ? ++index == lastIndex : --index == emptyIndex;
        }
        protected virtual bool CollapseFromFirstItem() {
            return View.Accordion.SummaryItemPosition == SummaryItemPosition.Bottom;
        }
        void CalculateActualChildrenLength(List<double> lengths) {
            // Example: lengths 24, 24, 24 average 24, which equals the first, so
            // ActualChildrenLength becomes 24. Lengths 24 and 30 average 27, so the property keeps
            // its old value. The property is also left unchanged when the first length is 5 or
            // less.
            if(lengths.Any() && Math.Abs(lengths.Sum() / lengths.Count - lengths.First()) < epsilon && lengths.First() > minChildrenLength) {
                this.ActualChildrenLength = lengths.First();
            }
        }
        void StretchSingleItem(Size constraint) {
            SetLength(GetLength(constraint), (FrameworkElement)Children[0]);
        }
        void SetLength(double length, FrameworkElement element) {
            if(Orientation == Orientation.Vertical) element.Height = length;
            else element.Width = length;
        }
        bool SingleChildStrechedMode(Size constraint) {
            // The constraint must be finite along the orientation, because its length becomes the
            // child's explicit Height or Width.
            return IsSingleChild() && StretchSingleChild && !double.IsPositiveInfinity(GetLength(constraint));
        }
        bool IsSingleChild() {
            return Children != null && Children.Count == 1;
        }
        bool MultiplyChildrenMode() {
            // With StretchSingleChild, a lone child is stretched instead of collapsed, so this
            // mode needs at least two children. It also needs View and its Accordion, because
            // CollapseFromFirstItem reads them.
            return Children != null ? Children.Count > (StretchSingleChild ? 1 : 0) && View != null && View.Accordion != null : false;
        }
        bool IsChildrenCountInvalid() {
            return Children != null && Children.Count > 0 && childrenCountOnMeasure != Children.Count;
        }
        double GetLength(Size size) {
            return Orientation == Orientation.Vertical ? size.Height : size.Width;
        }
        void ResetChildrenCountOnMeasure() {
            childrenCountOnMeasure = -1;
        }
        /// <summary>
        /// Virtual so that a derived panel can change which children the visibility passes see.
        /// </summary>
        protected virtual void IterateChildren(Action<FrameworkElement> action) {
            foreach(UIElement item in this.Children)
                action((FrameworkElement)item);
        }
    }
}
