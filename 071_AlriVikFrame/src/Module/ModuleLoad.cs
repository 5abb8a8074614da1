/*
 * Scans a plugin folder for DLLs, loads each one and registers every exported, non-abstract
 * IModule implementation with a Prism module catalog. A caller-supplied callback receives the
 * loaded assembly for each module it registered. LoadSubdirectory looks only at the immediate
 * subdirectories of the given folder, and only at *.dll files directly inside each of them.
 * CreateModuleInfo names a module from a named ModuleName argument on its ModuleAttribute, or from
 * the type name when that argument is absent. DynamicAddModule loads a catalogued module by name
 * on the WPF dispatcher thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Prism.Ioc;
using Prism.Modularity;

namespace AlriVik.Frame.Module
{
    public static class ModuleLoad
    {
        public static void LoadSubdirectory(this IModuleCatalog ModuleCatalog, string Dir, Action<Assembly> Act)
        {
            // A missing folder is silently ignored and registers nothing.
            if (Directory.Exists(Dir))
            {
                Directory.EnumerateDirectories(Dir).ToList().ForEach(dir =>
                {
                    LoadSpecifiedDirectory(ModuleCatalog, dir, Act);
                });
            }
        }

        private static void LoadSpecifiedDirectory(this IModuleCatalog ModuleCatalog, string Dir, Action<Assembly> Act)
        {
            Directory.EnumerateFiles(Dir, "*.dll").ToList().ForEach(dll =>
            {
                AddModule(ModuleCatalog, dll, Act);
            });
        }

        public static void AddModule(this IModuleCatalog ModuleCatalog, string dll, Action<Assembly> Act)
        {
            // IModule is looked up among the already loaded assemblies by matching the assembly's
            // full name. First throws if no loaded assembly matches.
            Type IModuleType = AppDomain.CurrentDomain.GetAssemblies().First(assembly => assembly.FullName == typeof(IModule).Assembly.FullName).GetType(typeof(IModule).FullName);
            // LoadFile loads by absolute path. A file that is not a managed assembly throws here,
            // which ends the ForEach and skips the remaining DLLs.
            Assembly asm = Assembly.LoadFile(dll);
            asm.GetType();
            Type[] types = asm.GetExportedTypes();

            ModuleInfo[] modules = types.Where(IModuleType.IsAssignableFrom)
                .Where(t => t != IModuleType)
                .Where(t => !t.IsAbstract)
                .Select(t => CreateModuleInfo(t))
                .ToArray();

            // Act runs once per module, so an assembly with two modules passes the same assembly
            // twice, and an assembly with none never triggers it.
            foreach (ModuleInfo module in modules)
            {
                ModuleCatalog.AddModule(module);
                Act?.Invoke(asm);
            }
        }

        private static ModuleInfo CreateModuleInfo(Type type)
        {
            string moduleName = type.Name;

            // The attribute is read as metadata through CustomAttributeData and matched by type
            // full name, so no attribute instance is constructed.
            CustomAttributeData attribute = CustomAttributeData.GetCustomAttributes(type)
                .FirstOrDefault(cad => cad.Constructor.DeclaringType.FullName == typeof(ModuleAttribute).FullName);

            if (attribute != null)
            {
                foreach (CustomAttributeNamedArgument argument in attribute.NamedArguments)
                {
                    if (argument.MemberInfo.Name == "ModuleName")
                    {
                        moduleName = (string)argument.TypedValue.Value;
                        break;
                    }
                }
            }

            // WhenAvailable makes Prism initialise the module as soon as it can. Ref points at the
            // assembly's CodeBase location.
            return new ModuleInfo(moduleName, type.AssemblyQualifiedName)
            {
                InitializationMode = InitializationMode.WhenAvailable,
                Ref = type.Assembly.CodeBase
            };
        }

        private static void DynamicAddModule(IContainerProvider Container, ModuleInfo moduleInfo)
        {
            IModuleManager moduleManager = Container.Resolve<IModuleManager>();
            Dispatcher dispatcher = Application.Current.Dispatcher;
            // If the call is already on the UI thread, the module loads synchronously. Otherwise
            // the load is queued on the dispatcher and this method returns before it runs.
            if (dispatcher.CheckAccess())
                moduleManager.LoadModule(moduleInfo.ModuleName);
            else
                dispatcher.BeginInvoke(new Action(() => moduleManager.LoadModule(moduleInfo.ModuleName)));
        }
    }
}
