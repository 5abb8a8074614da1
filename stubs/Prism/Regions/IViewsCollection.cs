// Stand-in for Prism.Regions.IViewsCollection (Prism is not served): the views a region holds.
using System.Collections.Generic;

namespace Prism.Regions
{
    public interface IViewsCollection : IEnumerable<object>
    {
        bool Contains(object value);
    }
}
