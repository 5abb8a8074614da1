/*
 * Keeps one AppRegConfigModel in memory, loaded during type initialization from a JSON string
 * under the current user's Software\AlriVikApp registry key. Write serializes the held instance
 * back to that key. Changes made through Instance persist only after Write is called.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;
using AlriVik.Common.Config;

namespace AlriVik.Common.Config
{
    public static class AppRegConfigSet
    {
        private static AppRegConfigModel s_instance;

        private const string ZYAppRegeConfig = "AppRegeConfig";
        private const string ZYAppRegeKey = "AlriVikApp";

        /// <summary>
        /// Read returns null only when the stored text itself deserializes to null. This fallback
        /// ensures the instance always starts with an empty UserList.
        /// </summary>
        static AppRegConfigSet()
        {
            var appRege = Read();
            if (appRege == null)
            {
                appRege = new AppRegConfigModel();
                appRege.UserList = new Dictionary<string, string>();
            }
            s_instance = appRege;
        }

        public static AppRegConfigModel Instance
        {
            get
            {
                if (s_instance == null)
                {
                    var appRege = Read();
                    if (appRege == null)
                    {
                        appRege = new AppRegConfigModel();
                        appRege.UserList = new Dictionary<string, string>();
                    }
                    s_instance = appRege;
                }
                return s_instance;
            }
        }

        public static AppRegConfigModel Read()
        {
            const string cProductApp = "Software";

            var result = new AppRegConfigModel()
            {
                UserList = new Dictionary<string, string>()
            };
            // CreateSubKey opens the key or creates it, so even a first read leaves the
            // Software\AlriVikApp key in place.
            RegistryKey regClasses = Registry.CurrentUser.CreateSubKey(cProductApp);

            using (RegistryKey reg = regClasses.CreateSubKey(ZYAppRegeKey))
            {
                if (regClasses == null) return result;

                var value = reg.GetValue(ZYAppRegeConfig);
                if (value == null) return result;
                // A stored JSON object without UserList yields a model whose UserList is null;
                // only the early returns above guarantee a non-null map.
                return JsonConvert.DeserializeObject<AppRegConfigModel>(value.ToString());
            }
        }

        public static void Write()
        {
            SWritet(s_instance);
        }

        public static void SWritet(AppRegConfigModel appRege)
        {
            const string cProductApp = "Software";

            RegistryKey regClasses = Registry.CurrentUser.CreateSubKey(cProductApp);
            using (RegistryKey reg = regClasses.CreateSubKey(ZYAppRegeKey))
            {
                // The whole model is saved as one string value, replacing any previous one.
                reg.SetValue(ZYAppRegeConfig, JsonConvert.SerializeObject(appRege));
            }
        }
    }
}
