using System.Diagnostics;
using System.Reflection;

namespace AuditAppUnit
{
    public abstract partial class TAuditApp
    {
        private VersionUnit.TCyveviaAppVersion FVersion;

        /// <summary>
        /// The program's version: the internal one is the program file's version, the one shown its product version.
        /// </summary>
        public VersionUnit.TCyveviaAppVersion Version
        {
            get
            {
                if (FVersion == null)
                {
                    Assembly Program = Assembly.GetEntryAssembly() ?? typeof(TAuditApp).Assembly;
                    FileVersionInfo Info = FileVersionInfo.GetVersionInfo(Program.Location);
                    FVersion = new VersionUnit.TCyveviaAppVersion(Info.FileVersion, Info.ProductVersion);
                }
                return FVersion;
            }
        }
    }
}
