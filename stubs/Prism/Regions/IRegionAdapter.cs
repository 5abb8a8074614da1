// Stand-in for Prism.Regions.IRegionAdapter (Prism is not served): makes a region out of a control.
namespace Prism.Regions
{
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }
}
