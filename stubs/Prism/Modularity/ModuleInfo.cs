// Stand-in for Prism.Modularity.ModuleInfo (Prism is not served): a module's name, type and where its assembly is.
namespace Prism.Modularity
{
    public class ModuleInfo
    {
        public ModuleInfo()
        {
        }

        public ModuleInfo(string name, string type)
        {
            ModuleName = name;
            ModuleType = type;
        }

        public string ModuleName { get; set; }

        public string ModuleType { get; set; }

        public string Ref { get; set; }

        public InitializationMode InitializationMode { get; set; }

        public ModuleState State { get; set; }
    }
}
