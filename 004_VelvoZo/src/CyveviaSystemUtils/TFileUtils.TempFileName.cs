using System.IO;

namespace CyveviaSystemUtils
{
    public partial class TFileUtils
    {
        /// <summary>
        /// A new empty file of its own in the folder for temporary files, named with the extension (".xhtml"); the caller
        /// deletes it.
        /// </summary>
        public static string GetTempFileNameWithExtension(string aExtension)
        {
            string Result;
            do
                Result = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + aExtension);
            while (File.Exists(Result));
            File.WriteAllBytes(Result, new byte[0]);
            return Result;
        }
    }
}
