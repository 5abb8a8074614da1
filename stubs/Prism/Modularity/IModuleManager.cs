// Stand-in for Prism.Modularity.IModuleManager (Prism is not served): loads the catalog's modules.
namespace Prism.Modularity
{
    public interface IModuleManager
    {
        void Run();

        void LoadModule(string moduleName);
    }
}
