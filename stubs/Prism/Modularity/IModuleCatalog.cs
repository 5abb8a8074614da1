// Stand-in for Prism.Modularity.IModuleCatalog (Prism is not served): the modules the application knows.
using System.Collections.Generic;

namespace Prism.Modularity
{
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        IModuleCatalog AddModule(ModuleInfo moduleInfo);
    }
}
