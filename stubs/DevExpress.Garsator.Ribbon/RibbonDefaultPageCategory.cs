// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Ribbon: type DevExpress.Garsator.Ribbon.RibbonDefaultPageCategory.
namespace DevExpress.Garsator.Ribbon {
    /// <summary>The ribbon's always-shown pages.</summary>
    public class RibbonDefaultPageCategory : RibbonPageCategoryBase {
    }
}
