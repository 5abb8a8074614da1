using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace ZALRIZA.BasicDevelopmentKit.Config
{
    /// <summary>
    /// Reads and writes the settings of T as JSON in the file named by its ConfigurationAttribute.
    /// </summary>
    public class ConfigurationBuilder<T> where T : class, IConfig<T>, new()
    {
        private T config;

        public ConfigurationBuilder()
        {
        }

        public ConfigurationBuilder(T config)
        {
            this.config = config;
        }

        /// <summary>
        /// Full path of the settings file, resolved against the program folder.
        /// </summary>
        public string FilePath
        {
            get
            {
                var attribute = typeof(T).GetCustomAttribute<ConfigurationAttribute>()
                    ?? throw new InvalidOperationException($"{typeof(T).Name} has no ConfigurationAttribute.");
                var relative = attribute.Path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative));
            }
        }

        /// <summary>
        /// Creates the settings file from the held settings, or from Default, when it is absent.
        /// </summary>
        public ConfigurationBuilder<T> Build()
        {
            if (!File.Exists(FilePath))
            {
                Write();
            }
            return this;
        }

        /// <summary>
        /// The settings in the file; while the file is absent, the held settings or Default.
        /// </summary>
        public T Read()
        {
            if (!File.Exists(FilePath))
            {
                return config ?? new T().Default;
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath));
        }

        /// <summary>
        /// Writes the held settings, or Default, to the file.
        /// </summary>
        public void Write()
        {
            var path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(config ?? new T().Default, Formatting.Indented));
        }

        /// <summary>
        /// Writes the settings, then hands them to the callback.
        /// </summary>
        public void Write(Action<T> written)
        {
            Write();
            written?.Invoke(config ?? Read());
        }
    }
}
