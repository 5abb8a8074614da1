// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonPageCategoryBase.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace DevExpress.Xpf.Ribbon {
    /// <summary>A category of ribbon pages.</summary>
    [ContentProperty("Pages")]
    public abstract class RibbonPageCategoryBase : FrameworkContentElement {
        public ObservableCollection<RibbonPage> Pages { get; } = new ObservableCollection<RibbonPage>();
    }
}
