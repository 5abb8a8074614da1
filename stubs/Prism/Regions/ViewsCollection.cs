// Stand-in for Prism.Regions.ViewsCollection (Prism is not served): the views of a region, in the order added.
using System.Collections;
using System.Collections.Generic;

namespace Prism.Regions
{
    public class ViewsCollection : IViewsCollection
    {
        private readonly List<object> views = new List<object>();

        internal void Add(object view) => views.Add(view);

        public bool Contains(object value) => views.Contains(value);

        public IEnumerator<object> GetEnumerator() => views.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
