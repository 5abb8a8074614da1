// Stand-in for the DevExpress type DevExpress.Xpf.Bars.GalleryItem (vendor library, not served).
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Bars {
    /// <summary>An item of a gallery and the command it runs.</summary>
    public class GalleryItem : FrameworkContentElement {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(GalleryItem), new PropertyMetadata(null));
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
    }
}
