namespace VersionUnit
{
    /// <summary>
    /// The program's version: the internal one (major.minor.release.build, as the update check and the file
    /// conversion compare it) and the one shown to the user.
    /// </summary>
    public partial class TCyveviaAppVersion
    {
        public partial class Metaclass
        {
            public static Metaclass Instance;
        }

        public partial class ey
        {
            public static ey brn;
        }

        public TCyveviaAppVersion() : this("", "")
        {
        }

        public TCyveviaAppVersion(string Internal, string Visual)
        {
            this.Internal = string.IsNullOrEmpty(Internal) ? new Core.BuildVersion(-1, -1, -1, -1) : new Core.BuildVersion(Internal);
            this.Visual = Visual;
        }

        public Core.BuildVersion Internal { get; }

        public string Visual { get; }
    }
}
