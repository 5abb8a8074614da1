using CYVEVIASettingsUnit;

namespace BVCommunicationUnit.Units
{
    /// <summary>
    /// The BV service tables, indexed by TBvConnectionUrl (test, production). The addresses and the
    /// client credentials are read from the settings (section BVCommunication), never written here;
    /// an address not set points at this machine.
    /// </summary>
    [Borland.Delphi.TUnitName("BVCommunicationUnit")]
    public sealed class BVCommunicationUnit
    {
        public const string cSettingsSection = "BVCommunication";
        const string cLocalUrl = "http://127.0.0.1/";

        static string[] Table(string Ident, string Default)
        {
            TMEPSettings S = TMEPSettings.GetInstance();
            return new string[]
            {
                S.ReadString(cSettingsSection, Ident + "_Test", Default, false),
                S.ReadString(cSettingsSection, Ident + "_Production", Default, false)
            };
        }

        public static string[] cServiceUrl { get { return Table("ServiceUrl", cLocalUrl); } }
        public static string[] cAuthServiceUrl { get { return Table("AuthServiceUrl", cLocalUrl); } }
        public static string[] cClientStr { get { return Table("Client", ""); } }
        public static string[] cSecret { get { return Table("Secret", ""); } }
    }
}
