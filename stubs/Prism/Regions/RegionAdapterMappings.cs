// Stand-in for Prism.Regions.RegionAdapterMappings (Prism is not served): the adapter for each control type.
using System;
using System.Collections.Generic;

namespace Prism.Regions
{
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            if (mappings.ContainsKey(controlType))
                throw new InvalidOperationException($"An adapter for {controlType} is already registered.");
            mappings[controlType] = adapter;
        }

        public void RegisterMapping<TControl, TAdapter>(TAdapter adapter) where TAdapter : IRegionAdapter => RegisterMapping(typeof(TControl), adapter);

        /// <summary>The adapter of the type or of its nearest base type that has one.</summary>
        public IRegionAdapter GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
            {
                if (mappings.TryGetValue(type, out var adapter)) return adapter;
            }
            throw new KeyNotFoundException($"No region adapter is registered for {controlType}.");
        }
    }
}
