// Stand-in for Borland.Vcl.Units.SysUtils (part): the version of the operating system the program runs on.
namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static int Win32MajorVersion
        {
            get { return global::System.Environment.OSVersion.Version.Major; }
        }
    }
}
