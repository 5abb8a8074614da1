namespace CountryAppSpecificBaseUnit
{
    /// <summary>
    /// The country version's settings of the audit program that the units read: where the program's updates are looked
    /// for (the update server's host and path, the program's update id and the update index's name), kept in the
    /// settings (section "Update"; an unset host is this machine).
    /// </summary>
    public partial class TBaseCountryAppUtils
    {
        public partial class fv
        {
            public static fv bsk;
        }

        const string cUpdateSection = "Update";

        static string Setting(string Ident, string Default)
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cUpdateSection, Ident, Default, true);
        }

        public string UpdateHost()
        {
            return Setting("Host", "127.0.0.1");
        }

        public string UpdateHostPath()
        {
            return Setting("HostPath", "");
        }

        public string UpdateAppId()
        {
            return Setting("AppId", "");
        }

        public string UpdateXmlIndex()
        {
            return Setting("XmlIndex", "");
        }
    }
}
