// Stand-in for the DevExpress type DevExpress.Garsator.Core.ThemedWindow (vendor library, not served): a plain WPF window.
using System.Windows;

namespace DevExpress.Garsator.Core {
    public class ThemedWindow : Window {
        public WindowTitleAlignment TitleAlignment { get; set; }
        public WindowKind ActualWindowKind { get; set; }
    }
}
