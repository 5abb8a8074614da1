// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonPageCategory.
namespace DevExpress.Xpf.Ribbon {
    /// <summary>A contextual category of ribbon pages with its caption.</summary>
    public class RibbonPageCategory : RibbonPageCategoryBase {
        public string Caption { get; set; }
    }
}
