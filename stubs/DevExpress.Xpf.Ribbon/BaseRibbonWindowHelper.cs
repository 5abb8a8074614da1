// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.BaseRibbonWindowHelper<TWindow>.
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Ribbon {
    public abstract class BaseRibbonWindowHelper<TWindow> where TWindow : Window {
        protected BaseRibbonWindowHelper(RibbonControl ribbon) {
            Ribbon = ribbon;
        }
        public RibbonControl Ribbon { get; private set; }
        public TWindow WindowInstance { get { return Ribbon == null ? null : Window.GetWindow(Ribbon) as TWindow; } }
        public abstract bool IsAeroMode { get; }
        protected abstract bool HasRibbonWindowAsParentOverride { get; }
        public abstract void SetAeroContentHorizontalOffset(double offset);
        public abstract void SetRibbonHeaderBorderHeight(double height);
        public abstract void DragOrMaximizeWindow(object sender, MouseButtonEventArgs mouseButtonEventArgs);
        public abstract void ShowSystemMenu(UIElement headerBorder, Point point);
    }
}
