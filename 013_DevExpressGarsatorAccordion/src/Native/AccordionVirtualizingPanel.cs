/*
 * Lays out items in a virtualizing stack whose reported width only grows. It keeps the widest
 * width seen, from its own measure passes and from size changes of AccordionItem children, and
 * returns that as the desired width. When it becomes an items host, it passes itself to an owner
 * that implements IVirtualizingPanelOwner.
 */
namespace DevExpress.Xpf.Accordion.Native {
    using DevExpress.Mvvm.Native;
    using System.Windows;
    using System.Windows.Controls;

    public class AccordionVirtualizingPanel : VirtualizingStackPanel {
        double maxMeasuredWidth;
        protected override Size MeasureOverride(Size constraint) {
            var desiredSize = base.MeasureOverride(constraint);
            // An infinite width counts as 0, so it can never become the stored maximum.
            var desiredWidth = double.IsInfinity(desiredSize.Width) ? 0 : desiredSize.Width;
            if(desiredWidth > maxMeasuredWidth && desiredWidth > double.Epsilon) {
                maxMeasuredWidth = desiredWidth;
            }
            // Example: passes that report 120 and then 80 both return 120. Until a positive width
            // is stored, the base width passes through unchanged.
            if(maxMeasuredWidth > double.Epsilon) {
                desiredSize.Width = maxMeasuredWidth;
            }
            return desiredSize;
        }
        public void BringIndexIntoView(int index) {
            base.BringIndexIntoView(index);
        }
        protected override void OnIsItemsHostChanged(bool oldIsItemsHost, bool newIsItemsHost) {
            base.OnIsItemsHostChanged(oldIsItemsHost, newIsItemsHost);
            var parent = ItemsControl.GetItemsOwner(this) as IVirtualizingPanelOwner;
            if (parent != null) {
                parent.VirtualizingPanel = this;
            }
        }
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            (visualAdded as AccordionItem).Do(va => {
                // Removing the handler first keeps a re-added item from getting it twice.
                va.SizeChanged -= OnItemSizeChanged;
                va.SizeChanged += OnItemSizeChanged;
            });
            (visualRemoved as AccordionItem).Do(vr => { vr.SizeChanged -= OnItemSizeChanged; });
        }
        void OnItemSizeChanged(object sender, SizeChangedEventArgs e) {
            var newWidth = e.NewSize.Width;
            // Only growth matters here. The remeasure lets MeasureOverride report the new, larger
            // width.
            if(newWidth > maxMeasuredWidth) {
                maxMeasuredWidth = newWidth;
                InvalidateMeasure();
            }
        }
    }
}
