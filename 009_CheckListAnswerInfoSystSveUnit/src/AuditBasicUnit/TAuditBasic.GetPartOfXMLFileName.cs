namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        /// <summary>
        /// The part of the program's update index name that tells its version: the major and minor version joined ("42" of
        /// 4.2), as the start page's links name the version.
        /// </summary>
        public static string GetPartOfXMLFileName()
        {
            Core.BuildVersion Version = AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal;
            return Version.MajorVersion.ToString() + Version.MinorVersion.ToString();
        }
    }
}
