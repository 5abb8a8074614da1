// Stand-in for Prism.Modularity.ModuleManager (Prism is not served): creates each module through the container, then registers and initializes it.
using System;
using System.Linq;
using System.Reflection;
using Prism.Ioc;

namespace Prism.Modularity
{
    public class ModuleManager : IModuleManager
    {
        private readonly IContainerExtension container;
        private readonly IModuleCatalog catalog;

        public ModuleManager(IContainerExtension container, IModuleCatalog catalog)
        {
            this.container = container;
            this.catalog = catalog;
        }

        public void Run()
        {
            foreach (var module in catalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable).ToList())
                Load(module);
        }

        public void LoadModule(string moduleName)
        {
            var module = catalog.Modules.FirstOrDefault(m => m.ModuleName == moduleName)
                ?? throw new InvalidOperationException($"No module named {moduleName} is in the catalog.");
            Load(module);
        }

        private void Load(ModuleInfo moduleInfo)
        {
            if (moduleInfo.State == ModuleState.Initialized) return;
            var type = FindLoadedType(moduleInfo.ModuleType) ?? Type.GetType(moduleInfo.ModuleType);
            if (type == null && !string.IsNullOrEmpty(moduleInfo.Ref))
                type = Assembly.LoadFrom(new Uri(moduleInfo.Ref).LocalPath).GetType(moduleInfo.ModuleType.Split(',')[0].Trim(), true);
            var module = (IModule)container.Resolve(type);
            module.RegisterTypes(container);
            module.OnInitialized(container);
            moduleInfo.State = ModuleState.Initialized;
        }

        /// <summary>The type from an assembly already loaded (a module assembly loaded from its own folder), so the module and what was registered from it share one copy.</summary>
        private static Type FindLoadedType(string assemblyQualifiedName)
        {
            var comma = assemblyQualifiedName.IndexOf(',');
            if (comma < 0) return null;
            var typeName = assemblyQualifiedName.Substring(0, comma).Trim();
            var assemblyName = assemblyQualifiedName.Substring(comma + 1).Trim();
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName == assemblyName).Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
        }
    }
}
