// Stand-in for Prism.Regions.IRegionBehavior (Prism is not served): logic attached to a region.
namespace Prism.Regions
{
    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }
}
