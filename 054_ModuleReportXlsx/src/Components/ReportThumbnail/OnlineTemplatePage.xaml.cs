/*
 * Code-behind for a thumbnail page that exposes a bindable zoom command and runs it, passing the
 * wheel event, when the mouse wheel turns while left Ctrl is held.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using System.Windows;
using System.Windows.Input;

namespace Module.ReportXlsx.Components.ReportThumbnail
{
    public partial class OnlineTemplatePage
    {
        public OnlineTemplatePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered with type ICommand, but the wrapper below casts to
        /// DelegateCommand&lt;MouseWheelEventArgs&gt;, so bound values must be that type.
        /// </summary>
        public static readonly DependencyProperty ThumbnailZoomCommandProperty =
            DependencyProperty.Register("ThumbnailZoomCommand", typeof(System.Windows.Input.ICommand), typeof(OnlineTemplatePage));

        private void Grid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only left Ctrl is checked, and the event is not marked handled, so it keeps routing
            // after the command runs.
            if (Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                ThumbnailZoomCommand?.Execute(e);
            }
        }

        public DelegateCommand<MouseWheelEventArgs> ThumbnailZoomCommand
        {
            get => (DelegateCommand<MouseWheelEventArgs>)GetValue(ThumbnailZoomCommandProperty);
            set => SetValue(ThumbnailZoomCommandProperty, value);
        }
    }
}
