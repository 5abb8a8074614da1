// Stand-in for Prism.Modularity.ModuleAttribute (Prism is not served): names a module class.
using System;

namespace Prism.Modularity
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }

        public bool OnDemand { get; set; }
    }
}
