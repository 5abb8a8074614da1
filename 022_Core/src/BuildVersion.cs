/*
 * Holds a four-part version number (major.minor.release.build), where -1 marks a part that was not
 * given. Values are built from numbers or parsed from a dotted string, and they can be compared in
 * two ways. Compare orders versions part by part and counts -1 as lower than any real part. Equal
 * skips any part that either side leaves at -1.
 */
using System;

namespace Core
{
    public struct BuildVersion
    {
        /// <summary>
        /// Each part is -1 when not given; the shorter constructors and ParseVersion rely on this.
        /// </summary>
        private int majorVersion;
        private int minorVersion;
        private int release;
        private int build;

        public BuildVersion(int majorVersion, int minorVersion, int release, int build)
        {
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.release = release;
            this.build = build;
        }

        /// <summary>
        /// The missing trailing parts become -1, so new BuildVersion(3, 2, 1) prints as "3.2.1.-1".
        /// </summary>
        public BuildVersion(int majorVersion, int minorVersion, int release)
            : this(majorVersion, minorVersion, release, -1)
        { }

        public BuildVersion(int majorVersion, int minorVersion)
            : this(majorVersion, minorVersion, -1, -1)
        { }

        public BuildVersion(int majorVersion)
            : this(majorVersion, -1, -1, -1)
        { }

        /// <summary>
        /// Starts from all -1 so that parts missing from the string stay unset; for example "5.4"
        /// gives 5.4.-1.-1.
        /// </summary>
        public BuildVersion(string versionString)
            : this(-1, -1, -1, -1)
        {
            Parse(versionString);
        }

        /// <summary>
        /// Splits on '.' and overwrites only the parts the string supplies; parts it omits keep
        /// their current values, and anything past the fourth part is ignored. A non-numeric part,
        /// or the single empty part that "" yields, makes int.Parse throw, so the result is never
        /// false.
        /// </summary>
        public bool Parse(string versionString)
        {
            string[] numbers = versionString.Split('.');
            if (numbers.Length >= 1)
                majorVersion = int.Parse(numbers[0]);
            if (numbers.Length >= 2)
                minorVersion = int.Parse(numbers[1]);
            if (numbers.Length >= 3)
                release = int.Parse(numbers[2]);
            if (numbers.Length >= 4)
                build = int.Parse(numbers[3]);
            return true;
        }

        /// <summary>Sets all four parts.</summary>
        public void Init(int majorVersion, int minorVersion, int release, int build)
        {
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.release = release;
            this.build = build;
        }

        /// <summary>Reads the version anew: every part is -1 until the string gives it, so "" leaves -1.-1.-1.-1.</summary>
        public void ParseVersion(string versionString)
        {
            Init(-1, -1, -1, -1);
            if (!string.IsNullOrEmpty(versionString))
                Parse(versionString);
        }

        /// <summary>Drops the release and the build (both -1), so versions that differ only there compare equal.</summary>
        public void TruncRelease()
        {
            release = -1;
            build = -1;
        }

        public BuildVersionCompareResult Compare(BuildVersion version)
        {
            if ((majorVersion == version.MajorVersion) &&
                (minorVersion == version.MinorVersion) &&
                (release == version.Release) &&
                (build == version.Build))
                return BuildVersionCompareResult.EqualTo;

            if (majorVersion < version.MajorVersion)
                return BuildVersionCompareResult.LessThan;
            if ((majorVersion == version.MajorVersion) &&
                (minorVersion < version.MinorVersion))
                return BuildVersionCompareResult.LessThan;
            if ((majorVersion == version.MajorVersion) &&
                (minorVersion == version.MinorVersion) &&
                (release < version.Release))
                return BuildVersionCompareResult.LessThan;
            if ((majorVersion == version.MajorVersion) &&
                (minorVersion == version.MinorVersion) &&
                (release == version.Release) &&
                (build < version.Build))
                return BuildVersionCompareResult.LessThan;

            // Reached only when no part is equal-then-smaller, so this version is greater at the
            // first part that differs.
            return BuildVersionCompareResult.GreaterThan;
        }

        /// <summary>
        /// The same version in every part that both give: a part not given (-1) on either side is not compared, so a
        /// version cut with TruncRelease equals every build of its major and minor version.
        /// </summary>
        public bool Equal(BuildVersion version)
        {
            return SamePart(majorVersion, version.MajorVersion) && SamePart(minorVersion, version.MinorVersion)
                && SamePart(release, version.Release) && SamePart(build, version.Build);
        }

        static bool SamePart(int part, int otherPart)
        {
            return part == -1 || otherPart == -1 || part == otherPart;
        }

        public BuildVersionCompareResult Compare(string version)
        {
            BuildVersion v = new BuildVersion(-1, -1, -1, -1);
            v.Parse(version);
            return Compare(v);
        }

        /// <summary>
        /// Unset parts print as -1, as in "4.2.-1.-1", and ParseVersion reads that text back to the
        /// same value.
        /// </summary>
        public override string ToString()
        {
            return majorVersion.ToString() + "."
                + minorVersion.ToString() + "."
                + release.ToString() + "."
                + build.ToString();
        }

        public int MajorVersion
        {
            get { return majorVersion; }
            set { majorVersion = value; }
        }

        public int MinorVersion
        {
            get { return minorVersion; }
            set { minorVersion = value; }
        }

        public int Release
        {
            get { return release; }
            set { release = value; }
        }

        public int Build
        {
            get { return build; }
            set { build = value; }
        }
    }

    /// <summary>
    /// The values follow the usual sign convention for comparisons: negative, zero, positive.
    /// </summary>
    public enum BuildVersionCompareResult
    {
        LessThan = -1,
        EqualTo = 0,
        GreaterThan = 1,
    }
}
