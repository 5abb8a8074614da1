// Stand-in for Prism.Modularity.ModuleCatalog (Prism is not served): a list of modules with unique names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Modularity
{
    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules => modules;

        public IModuleCatalog AddModule(ModuleInfo moduleInfo)
        {
            if (modules.Any(m => m.ModuleName == moduleInfo.ModuleName))
                throw new InvalidOperationException($"A module named {moduleInfo.ModuleName} is already in the catalog.");
            modules.Add(moduleInfo);
            return this;
        }
    }
}
