// Stand-in for Prism.Regions.RegionBehavior (Prism is not served): Attach runs OnAttach once a region is set.
using System;

namespace Prism.Regions
{
    public abstract class RegionBehavior : IRegionBehavior
    {
        private IRegion region;

        public IRegion Region
        {
            get => region;
            set
            {
                if (IsAttached) throw new InvalidOperationException("The region of an attached behavior cannot be changed.");
                region = value;
            }
        }

        public bool IsAttached { get; private set; }

        public void Attach()
        {
            if (region == null) throw new InvalidOperationException("A region must be set before the behavior is attached.");
            IsAttached = true;
            OnAttach();
        }

        protected abstract void OnAttach();
    }
}
