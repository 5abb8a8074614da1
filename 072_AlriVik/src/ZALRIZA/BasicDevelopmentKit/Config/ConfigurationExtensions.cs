namespace ZALRIZA.BasicDevelopmentKit.Config
{
    public static class ConfigurationExtensions
    {
        /// <summary>
        /// A builder holding these settings, so that Write saves them.
        /// </summary>
        public static ConfigurationBuilder<T> Build<T>(this IConfig<T> config) where T : class, IConfig<T>, new()
        {
            return new ConfigurationBuilder<T>((T)config);
        }
    }
}
