// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Ribbon: type DevExpress.Garsator.Ribbon.RibbonPageCategory.
namespace DevExpress.Garsator.Ribbon {
    /// <summary>A contextual category of ribbon pages with its caption.</summary>
    public class RibbonPageCategory : RibbonPageCategoryBase {
        public string Caption { get; set; }
    }
}
