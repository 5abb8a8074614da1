// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonPage.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace DevExpress.Xpf.Ribbon {
    /// <summary>A ribbon page: its caption and groups.</summary>
    [ContentProperty("Groups")]
    public class RibbonPage : FrameworkContentElement {
        public string Caption { get; set; }
        public ObservableCollection<RibbonPageGroup> Groups { get; } = new ObservableCollection<RibbonPageGroup>();
    }
}
