using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ZALRIZA.BasicDevelopmentKit.Config
{
    /// <summary>
    /// Reads and writes the settings of T as JSON in the file named by its ConfigurationAttribute.
    /// </summary>
    public class ConfigurationBuilder<T> where T : class, IConfig<T>, new()
    {
        /// <summary>
        /// Default builds a new settings object on each read, so it is left out of the file.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new SettingsContractResolver()
        };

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
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath), settings);
        }

        /// <summary>
        /// Writes the held settings, or Default, to the file.
        /// </summary>
        public void Write()
        {
            var path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(config ?? new T().Default, Formatting.Indented, settings));
        }

        private sealed class SettingsContractResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                var properties = base.CreateProperties(type, memberSerialization);
                if (!type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IConfig<>)))
                {
                    return properties;
                }
                return properties.Where(p => p.UnderlyingName != nameof(IConfig<T>.Default)).ToList();
            }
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
