using System;

namespace ZALRIZA.BasicDevelopmentKit.Config
{
    /// <summary>
    /// Names the JSON file a settings class is kept in, relative to the program folder.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ConfigurationAttribute : System.Attribute
    {
        public ConfigurationAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
