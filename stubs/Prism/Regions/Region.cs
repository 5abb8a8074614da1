// Stand-in for Prism.Regions.Region (Prism is not served): a named list of views; ViewAdded lets the adapter show each added view.
using System;

namespace Prism.Regions
{
    public class Region : IRegion
    {
        private readonly ViewsCollection views = new ViewsCollection();

        public string Name { get; set; }

        public IViewsCollection Views => views;

        public IRegionManager RegionManager { get; set; }

        public event EventHandler<object> ViewAdded;

        public IRegionManager Add(object view)
        {
            views.Add(view);
            ViewAdded?.Invoke(this, view);
            return RegionManager;
        }
    }
}
