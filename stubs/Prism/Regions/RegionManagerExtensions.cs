// Stand-in for Prism.Regions.RegionManagerExtensions (Prism is not served): the registration forms called on IRegionManager.
using System;

namespace Prism.Regions
{
    public static class RegionManagerExtensions
    {
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType) => ((RegionManager)regionManager).RegisterViewWithRegion(regionName, viewType);

        public static IRegionManager AddToRegion(this IRegionManager regionManager, string regionName, object view) => ((RegionManager)regionManager).AddToRegion(regionName, view);
    }
}
