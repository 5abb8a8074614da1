// Stand-in for Prism.Regions.IRegion (Prism is not served): a named place that holds views.
namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; set; }

        IViewsCollection Views { get; }

        IRegionManager Add(object view);
    }
}
