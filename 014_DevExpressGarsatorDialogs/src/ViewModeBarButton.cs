/*
 * Bar button item that holds a ViewMode value as a WPF dependency property, which supports binding
 * and styling.
 */
using System.Windows;
using DevExpress.Dialogs.Core.View;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Dialogs {
    class ViewModeBarButton : BarButtonItem {
        #region ViewMode
        public static readonly DependencyProperty ViewModeProperty;

        static ViewModeBarButton() {
            // Runs once per type before any instance exists, so ViewModeProperty is assigned
            // before the accessors use it.
            DependencyPropertyRegistrator<ViewModeBarButton>
                .New()
                .Register(x => x.ViewMode, out ViewModeProperty, default(ViewMode),
                    (o, e) => o.OnViewModeChanged((ViewMode)e.OldValue));
        }

        public ViewMode ViewMode
        {
            get => (ViewMode)GetValue(ViewModeProperty);
            set => SetValue(ViewModeProperty, value);
        }

        /// <summary>
        /// Gets the previous value; the new one is read through ViewMode.
        /// </summary>
        void OnViewModeChanged(ViewMode oldValue) {
        }
        #endregion ViewMode
    }
}
