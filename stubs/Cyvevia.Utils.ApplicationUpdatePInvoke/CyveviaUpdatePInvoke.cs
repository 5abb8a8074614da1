// Stand-in for the maker's native update library (Cyvevia.Utils.ApplicationUpdatePInvoke): no update server is on these machines, so no update is found and the update window shows nothing.
using System;

namespace Cyvevia.Utils.ApplicationUpdatePInvoke
{
    public static class CyveviaUpdatePInvoke
    {
        public static void ShowApplicationUpdates(object Owner, string Host, string HostPath, string UpdateId, string XmlIndex, IntPtr MainWindowHandle,
            string CompanyKey, string ApplicationKey, string ApplicationTitle, string InternalVersion, string VisualVersion)
        {
        }

        public static bool UpdateExists(object Owner, string Host, string HostPath, string UpdateId, string XmlIndex, IntPtr MainWindowHandle,
            string CompanyKey, string ApplicationKey, string ApplicationTitle, string InternalVersion, string VisualVersion)
        {
            return false;
        }

        public static bool UpdateVersionExists(object Owner, string Host, string HostPath, string UpdateId, string XmlIndex, IntPtr MainWindowHandle,
            string CompanyKey, string ApplicationKey, string ApplicationTitle, string InternalVersion, string VisualVersion)
        {
            return false;
        }
    }
}
