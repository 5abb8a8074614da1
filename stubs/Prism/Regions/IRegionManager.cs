// Stand-in for Prism.Regions.IRegionManager (Prism is not served).
namespace Prism.Regions
{
    public interface IRegionManager
    {
    }
}
