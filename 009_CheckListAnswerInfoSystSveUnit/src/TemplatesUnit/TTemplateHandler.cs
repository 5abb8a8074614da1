using System.IO;
using Borland.Vcl;

namespace TemplatesUnit
{
    /// <summary>The audit program's template files: where they lie and what they hold.</summary>
    [Borland.Delphi.TUnitName("TemplatesUnit")]
    public static partial class TTemplateHandler
    {
        /// <summary>
        /// The data of the template file FileName (a name without a folder is looked for in the template library, then
        /// beside the program), from its start; nil when there is no such file.
        /// </summary>
        public static TStream GetDataStreamFromFile(string FileName)
        {
            string Found = FindTemplateFile(FileName);
            if (Found == null)
                return null;
            TMemoryStream Result = new TMemoryStream();
            Result.LoadFromFile(Found);
            Result.Position = 0;
            return Result;
        }

        static string FindTemplateFile(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
                return null;
            if (Path.IsPathRooted(FileName))
                return File.Exists(FileName) ? FileName : null;
            foreach (string Folder in new[] { RePaths.Units.RePaths.GetTemplatesPath(false), CyveviaSystemTypes.TMEPGlobal.ProgramPath })
            {
                if (string.IsNullOrEmpty(Folder))
                    continue;
                string Candidate = Path.Combine(Folder, FileName);
                if (File.Exists(Candidate))
                    return Candidate;
            }
            return null;
        }
    }
}
