// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonDefaultPageCategory.
namespace DevExpress.Xpf.Ribbon {
    /// <summary>The ribbon's always-shown pages.</summary>
    public class RibbonDefaultPageCategory : RibbonPageCategoryBase {
    }
}
