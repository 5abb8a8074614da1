// Stand-in for Prism.Regions.RegionManager (Prism is not served): names regions on elements, makes them through the adapters and fills them with the views registered for their names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommonServiceLocator;

namespace Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null));

        private static readonly List<DependencyObject> pendingTargets = new List<DependencyObject>();

        /// <summary>The adapters the application configured; set once at start.</summary>
        public static RegionAdapterMappings Mappings { get; set; }

        /// <summary>The region manager of elements that have none above them.</summary>
        public static RegionManager Default { get; set; }

        private readonly Dictionary<string, List<Func<object>>> registeredViews = new Dictionary<string, List<Func<object>>>();
        private readonly Dictionary<string, List<object>> pendingViews = new Dictionary<string, List<object>>();

        public Dictionary<string, IRegion> Regions { get; } = new Dictionary<string, IRegion>();

        public static string GetRegionName(DependencyObject d) => (string)d.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject d, string value) => d.SetValue(RegionNameProperty, value);

        public static IRegionManager GetRegionManager(DependencyObject d) => (IRegionManager)d.GetValue(RegionManagerProperty);

        public static void SetRegionManager(DependencyObject d, IRegionManager value) => d.SetValue(RegionManagerProperty, value);

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            pendingTargets.Add(d);
            if (d is FrameworkElement element && !element.IsLoaded)
                element.Loaded += (s, a) => UpdateRegions();
            else
                UpdateRegions();
        }

        /// <summary>Makes the regions of the named elements whose region manager can now be found.</summary>
        public static void UpdateRegions()
        {
            foreach (var target in pendingTargets.ToList())
            {
                var manager = FindRegionManager(target) as RegionManager;
                if (manager == null || Mappings == null) continue;
                pendingTargets.Remove(target);
                var name = GetRegionName(target);
                var region = Mappings.GetMapping(target.GetType()).Initialize(target, name);
                manager.AddRegion(region);
            }
        }

        private static IRegionManager FindRegionManager(DependencyObject target)
        {
            for (var current = target; current != null; current = LogicalTreeHelper.GetParent(current) ?? (current is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(current) : null))
            {
                var manager = GetRegionManager(current);
                if (manager != null) return manager;
            }
            // An element not yet loaded may still be placed under a region manager: only a loaded one takes the default.
            return target is FrameworkElement element && !element.IsLoaded ? null : Default;
        }

        public void AddRegion(IRegion region)
        {
            if (region is Region own) own.RegionManager = this;
            Regions[region.Name] = region;
            if (registeredViews.TryGetValue(region.Name, out var factories))
                factories.ForEach(f => region.Add(f()));
            if (pendingViews.TryGetValue(region.Name, out var views))
            {
                pendingViews.Remove(region.Name);
                views.ForEach(v => region.Add(v));
            }
        }

        /// <summary>The view type is created, through the container where one is set, in the region of that name now or once it is made.</summary>
        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            Func<object> factory = () => ServiceLocator.IsLocationProviderSet ? ServiceLocator.Current.GetInstance(viewType) : Activator.CreateInstance(viewType);
            if (!registeredViews.TryGetValue(regionName, out var factories))
                registeredViews[regionName] = factories = new List<Func<object>>();
            factories.Add(factory);
            if (Regions.TryGetValue(regionName, out var region))
                region.Add(factory());
            return this;
        }

        /// <summary>Adds the view to the region of that name, now (its element's region is made first when this manager can be found above it, loaded or not) or once it is made.</summary>
        public IRegionManager AddToRegion(string regionName, object view)
        {
            UpdateRegions();
            if (Regions.TryGetValue(regionName, out var region))
                return region.Add(view);
            if (!pendingViews.TryGetValue(regionName, out var views))
                pendingViews[regionName] = views = new List<object>();
            views.Add(view);
            return this;
        }
    }
}
