/*
 * Shifts the attached ScrollViewer up by the header container's top margin when only a single root
 * item is shown or root items are displayed in Item mode. All three dependency properties and
 * OnAttached call the same recompute. That recompute writes the top side of Margin and sets left,
 * right and bottom to zero.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Accordion {
    public class ItemsViewerMarginBehavior : Behavior<ScrollViewer> {
        public static readonly DependencyProperty HeaderContainerMarginProperty;
        public static readonly DependencyProperty IsSingleRootItemViewModeProperty;
        public static readonly DependencyProperty RootItemDisplayModeProperty;

        static ItemsViewerMarginBehavior() {
            DependencyPropertyRegistrator<ItemsViewerMarginBehavior>.New()
                .Register(x => x.HeaderContainerMargin, out HeaderContainerMarginProperty, default(Thickness), X => X.OnParameterChanged())
                .Register(x => x.IsSingleRootItemViewMode, out IsSingleRootItemViewModeProperty, false, X => X.OnParameterChanged())
                .Register(x => x.RootItemDisplayMode, out RootItemDisplayModeProperty, RootItemDisplayMode.Group, X => X.OnParameterChanged());
        }
        public Thickness HeaderContainerMargin {
            get { return (Thickness)GetValue(HeaderContainerMarginProperty); }
            set { SetValue(HeaderContainerMarginProperty, value); }
        }
        public bool IsSingleRootItemViewMode {
            get { return (bool)GetValue(IsSingleRootItemViewModeProperty); }
            set { SetValue(IsSingleRootItemViewModeProperty, value); }
        }
        public RootItemDisplayMode RootItemDisplayMode {
            get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
            set { SetValue(RootItemDisplayModeProperty, value); }
        }
        protected override void OnAttached() {
            base.OnAttached();
            OnParameterChanged();
        }

        private void OnParameterChanged() {
            // The Do call runs the assignment only when a ScrollViewer is attached. For example,
            // HeaderContainerMargin.Top of 8 in Item mode gives Margin (0,-8,0,0). In Group mode
            // with IsSingleRootItemViewMode false, the top side is 0.
            AssociatedObject.Do(x => x.Margin = new Thickness(0, IsSingleRootItemViewMode || RootItemDisplayMode == RootItemDisplayMode.Item ? -HeaderContainerMargin.Top : 0, 0, 0));
        }
    }
}
