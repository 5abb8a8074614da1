/*
 * Settings model tied to a JSON file path through a Configuration attribute. It holds app titles,
 * theme, update settings, login and indicator flags, grid options, a main server endpoint, a list
 * of named API endpoints, notification settings, a user map and two user-page addresses. Default
 * supplies a complete preset of these values.
 */
using System.Collections.Generic;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Common.Config
{
    [Configuration(@".\Config\AppConfig.json")]
    public class AppConfigModel : IConfig<AppConfigModel>
    {
        public string AppTitle { get; set; }
        public string AppSubTitle { get; set; }

        public string ThemeName { get; set; }

        public string UpdateConfigUrl { get; set; }

        /// <summary>
        /// Default does not set this, so it stays false there.
        /// </summary>
        public bool UpdatePermission { get; set; }

        public int UpdateCheckFrequency { get; set; }

        /// <summary>
        /// This is separate from AppRegConfigModel.IsAutoLogin, which AppRegConfigSet keeps in the
        /// registry.
        /// </summary>
        public bool IsAutoLogin { get; set; }

        public bool ShowIndicator { get; set; }

        /// <summary>
        /// Default uses 12; GridAllowSorting is false there.
        /// </summary>
        public int GridFontSize { get; set; }

        public bool GridAllowSorting { get; set; }

        /// <summary>
        /// A single endpoint, kept apart from the named ApiConfigs list.
        /// </summary>
        public ApiConfig Server { get; set; }
        public List<ApiConfig> ApiConfigs { get; set; }

        public NotifyConfig NotifyConfig { get; set; }

        /// <summary>
        /// Maps strings to strings; Default holds one entry.
        /// </summary>
        public Dictionary<string, string> UserList { get; set; }

        public string UserRegisterUri { get; set; }
        /// <summary>
        /// Default leaves this null, unlike UserRegisterUri.
        /// </summary>
        public string UserResePwdUri { get; set; }

        /// <summary>
        /// The property is expression-bodied, so every read builds a fresh instance. Changes made
        /// to a returned Default are gone on the next read.
        /// </summary>
        public AppConfigModel Default => new AppConfigModel
        {
            ThemeName = "VS2017Dark",
            AppTitle = "预算通   (内测版)",
            AppSubTitle = "Cost Budget Information System",
            IsAutoLogin = true,
            ShowIndicator=true,
            GridFontSize=12,
            GridAllowSorting=false,
            UpdateConfigUrl = "http://app.portal.example/file/setup/UpdateConfig.xml",
            UpdateCheckFrequency = 10,
            Server = new ApiConfig
            {
                URl = "http://portal.example:1000/app",
                Prefix = "api",
                Timeout = 15
            },
            UserRegisterUri = "http://app.portal.example/register",
            UserResePwdUri = null,
            ApiConfigs = new List<ApiConfig>
            {
                 new ApiConfig
                {
                    // Entries are told apart by Name, and the names in this preset are all
                    // distinct. Two entries, VesselInfoes and vessel, share the same URL.
                    Name="Default",
                    URl = "http://localhost:5000",
                    Prefix = "api",
                    Timeout = 15
                },
                new ApiConfig
                {
                    Name="Origin",
                    URl = "http://webservice.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                }, 
                new ApiConfig
                {
                    Name="Metadata",
                    URl = "http://metadata.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                },
                new ApiConfig
                {
                    Name="IntegrityVessel",
                    URl = "http://IntegrityVessel.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                },
                new ApiConfig
                {
                    Name="VesselInfoes",
                    URl = "http://vesselarchive.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                },
                new ApiConfig
                {
                    Name="TrafficEnv",
                    URl = "http://trafficenvironment.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                },
                new ApiConfig
                {
                    Name="gms",
                    URl = "http://gms.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                },
                new ApiConfig
                {
                    Name="vessel",
                    URl = "http://vesselarchive.dev.example:1800",
                    Prefix = "api",
                    Timeout = 15
                },
            },
            NotifyConfig=new NotifyConfig
            {
                Server= "http://webservice.dev.example:1800",
                HubName="CRUDHub",
                EventName="notify",
                RetryInterval=10
            },
            UserList = new Dictionary<string, string>
            {
                {"test","1" }
            },
        };
    }

    /// <summary>
    /// Notification settings: a server address, hub and event names, and a retry interval whose
    /// unit this code does not fix.
    /// </summary>
    public class NotifyConfig
    {
        public string Server { get; set; }
        public string HubName { get; set; }
        public string EventName { get; set; }

        public int RetryInterval { get; set; }
    }

    /// <summary>
    /// One API endpoint: a Name label, a base URL, a path prefix and a timeout. Default sets every
    /// prefix to "api" and every timeout to 15.
    /// </summary>
    public class ApiConfig
    {
        public string Name { get; set; }
        public string URl { get; set; }
        public string Prefix { get; set; }
        public int Timeout { get; set; }
    }
}
