using System;
using System.IO;

namespace CyveviaSystemUtils
{
    public partial class TFileUtils
    {
        /// <summary>
        /// Whether Path is a well-formed absolute folder path; when it is, Path becomes its full
        /// form with a trailing path delimiter (the folder need not exist yet).
        /// </summary>
        public static bool CorrectPath(ref string Path)
        {
            string Text = (Path ?? "").Trim();
            if (Text.Length == 0 || Text.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0 || !System.IO.Path.IsPathRooted(Text))
                return false;
            try
            {
                Text = System.IO.Path.GetFullPath(Text);
            }
            catch (Exception)
            {
                return false;
            }
            if (!Text.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                Text += System.IO.Path.DirectorySeparatorChar;
            Path = Text;
            return true;
        }
    }
}
