/*
 * Holds the application settings read once during type initialization; Reload reads them again and
 * replaces the held instance.
 */
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Common.Config
{
    public class AppSet
    {
        private static AppConfigModel s_instance;

        static AppSet()
        {
            s_instance = new ConfigurationBuilder<AppConfigModel>().Build().Read();
        }

        public static AppConfigModel Instance
        {
            // A null held instance is not replaced here, so each such access reads the settings
            // afresh.
            get { return s_instance ?? new ConfigurationBuilder<AppConfigModel>().Read(); }
        }

        public static void Reload()
        {
            s_instance = new ConfigurationBuilder<AppConfigModel>().Read();
        }

      
    }
}
