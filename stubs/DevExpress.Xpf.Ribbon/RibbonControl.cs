// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonControl.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Ribbon {
    /// <summary>A ribbon: its page categories (the default one and the contextual ones).</summary>
    [ContentProperty("Categories")]
    public class RibbonControl : Control {
        public ObservableCollection<RibbonPageCategoryBase> Categories { get; } = new ObservableCollection<RibbonPageCategoryBase>();
    }
}
