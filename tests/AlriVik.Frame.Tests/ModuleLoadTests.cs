/*
 * Checks how the module catalog extensions find Prism modules. AddModule reflects over one
 * assembly file and adds a ModuleInfo for each concrete IModule type, set to initialize when
 * available. LoadSubdirectory does the same for the DLLs inside each subfolder of a directory. The
 * three module types cover a name given by the Module attribute, a name falling back to the class
 * name, and an abstract type that is left out.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AlriVik.Frame.Module;
using Prism.Ioc;
using Prism.Modularity;
using Xunit;

namespace AlriVik.Frame.Tests
{
    /// <summary>
    /// The attribute's ModuleName replaces the class name as the catalog key.
    /// </summary>
    [Module(ModuleName = "NamedModule")]
    public class NamedTestModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry) { }
        public void OnInitialized(IContainerProvider containerProvider) { }
    }

    public class UnnamedTestModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry) { }
        public void OnInitialized(IContainerProvider containerProvider) { }
    }

    /// <summary>
    /// Abstract, so it cannot be created; the expected module count of two excludes it.
    /// </summary>
    public abstract class AbstractTestModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry) { }
        public void OnInitialized(IContainerProvider containerProvider) { }
    }

    public class ModuleLoadTests
    {
        [Fact]
        public void AddModule_TurnsEachExportedModuleTypeIntoModuleInfo()
        {
            var catalog = new ModuleCatalog();
            var loaded = 0;

            // The callback receives an assembly, and the test expects it to run twice for this one
            // file, once per module added.
            catalog.AddModule(Assembly.GetExecutingAssembly().Location, asm => loaded++);

            var modules = catalog.Modules.ToDictionary(m => m.ModuleName);
            Assert.Equal(2, modules.Count);
            Assert.Equal(typeof(NamedTestModule).AssemblyQualifiedName, modules["NamedModule"].ModuleType);
            Assert.Equal(typeof(UnnamedTestModule).AssemblyQualifiedName, modules[nameof(UnnamedTestModule)].ModuleType);
            Assert.All(modules.Values, m => Assert.Equal(InitializationMode.WhenAvailable, m.InitializationMode));
            Assert.Equal(2, loaded);
        }

        [Fact]
        public void LoadSubdirectory_ReadsTheDllsOfEachSubfolder_NotTheFolderItself()
        {
            var modules = Path.Combine(Path.GetTempPath(), "Modules-" + Guid.NewGuid().ToString("N"));
            var own = Path.Combine(modules, "Own");
            Directory.CreateDirectory(own);
            var dll = Assembly.GetExecutingAssembly().Location;
            // The same DLL sits in a subfolder and in the top folder. Only the subfolder copy may
            // be read, so every reported directory must be own.
            File.Copy(dll, Path.Combine(own, Path.GetFileName(dll)));
            File.Copy(dll, Path.Combine(modules, Path.GetFileName(dll)));
            var catalog = new ModuleCatalog();
            var loadedFrom = new System.Collections.Generic.List<string>();
            try
            {
                catalog.LoadSubdirectory(modules, asm => loadedFrom.Add(Path.GetDirectoryName(asm.Location)));
                // A directory that does not exist should add no modules and never call the
                // callback.
                catalog.LoadSubdirectory(Path.Combine(modules, "missing"), asm => loadedFrom.Add("missing"));
            }
            finally
            {
                // Cleanup swallows IO and access errors so a file still in use cannot fail the
                // test.
                try { Directory.Delete(modules, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }

            Assert.Equal(new[] { "NamedModule", nameof(UnnamedTestModule) }, catalog.Modules.Select(m => m.ModuleName).OrderBy(n => n));
            Assert.Equal(new[] { own, own }, loadedFrom);
        }
    }
}
