using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Core
{
    /// <summary>
    /// Enables the loading of plugins. Creates a list of instances of the found plugins.
    /// </summary>
    /// <typeparam name="T">The type of the plugin to be loaded</typeparam>
    public static class GenericPluginLoader<T>
    {
        /// <summary>
        /// Collects every concrete type in the assemblies that implements T, matched by full
        /// interface name, and creates one instance of each. Each type needs a public parameterless
        /// constructor or Activator throws.
        /// </summary>
        private static ICollection<T> HandleAssemblies(ICollection<Assembly> assemblies)
        {
            Type inter = typeof(T);

            ICollection<Type> types = new List<Type>();

            foreach (Assembly assembly in assemblies)
            {
                if (assembly != null)
                {
                    // GetTypes throws ReflectionTypeLoadException if any type in the assembly
                    // cannot load, which aborts the whole load.
                    Type[] ts = assembly.GetTypes();
                    foreach (Type type in ts)
                    {
                        if (type.IsInterface || type.IsAbstract)
                        {
                            continue;
                        }
                        else
                        {
                            // GetInterface only finds interfaces, so a T that is a class never
                            // matches and yields an empty list.
                            if (type.GetInterface(inter.FullName) != null)
                            {
                                types.Add(type);
                            }
                        }
                    }
                }
            }

            ICollection<T> instances = new List<T>(types.Count);
            foreach (Type type in types)
            {
                // Instances are created only after all assemblies have been scanned, so a
                // type-loading failure leaves no partly built plugins.
                T instance = (T)Activator.CreateInstance(type);
                instances.Add(instance);
            }
            return instances;
        }

        /// <summary>
        /// Loads plugins of type T into the system from the specified directory
        /// </summary>
        /// <param name="path">The path to the directory where the plugin assemblies are located</param>
        /// <returns>
        /// List of instances of the plugins. Empty if no plugins are found.
        /// <see langword="null"/> if the path was not found.
        /// </returns>
        public static ICollection<T> LoadPlugins(string path)
        {
            string[] dlls = null;

            if (Directory.Exists(path))
            {
                // Only the top folder is searched, not subfolders.
                dlls = Directory.GetFiles(path, "*.dll");

                ICollection<Assembly> assemblies = new List<Assembly>(dlls.Length);
                foreach (string dll in dlls)
                {
                    // A file that is not a valid assembly makes LoadFrom throw and stops the whole
                    // load.
                    Assembly assembly = Assembly.LoadFrom(dll);
                    assemblies.Add(assembly);
                }
                return HandleAssemblies(assemblies);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Loads plugins of type T into the system from the specified assembly files
        /// </summary>
        /// <param name="dllFileNames">The file names of the plugin assemblies</param>
        /// <returns>
        /// List of instances of the plugins. Empty if no plugins are found.
        /// </returns>
        public static ICollection<T> LoadPlugins(string[] dllFileNames)
        {
            // Unlike the folder overload this never returns null; a missing file throws.
            ICollection<Assembly> assemblies = new List<Assembly>(dllFileNames.Length);
            foreach (string dllFileName in dllFileNames)
            {
                Assembly assembly = Assembly.LoadFrom(dllFileName);
                assemblies.Add(assembly);
            }

            return HandleAssemblies(assemblies);
        }
    }
}
