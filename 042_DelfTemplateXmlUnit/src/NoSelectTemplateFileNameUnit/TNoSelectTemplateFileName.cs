using System.IO;
using System.Runtime.InteropServices;
using Borland.Delphi;
using SelectTemplateFileNameUnit;
using TemplateMetadataUnit;

namespace NoSelectTemplateFileNameUnit
{
    /// <summary>
    /// The template file name chosen without asking the user: the first free "Template N" file
    /// of the template type's extension in the template folder.
    /// </summary>
    [TUnitName("NoSelectTemplateFileNameUnit")]
    public static class TNoSelectTemplateFileName
    {
        /// <summary>
        /// Gives in FileName the first "TemplateN.Ext" (N from 1) that does not exist in
        /// TemplatePath, and in ResultMetadata the metadata given; true when a name was found.
        /// </summary>
        public static bool Execute([In] string InitialDir, [In] string TemplatePath, [In] string Ext, [In] string TemplateType, TTemplateMetadata Metadata, TSelectTemplateFileName.TOptions Options, out TTemplateMetadata ResultMetadata, ref string FileName)
        {
            ResultMetadata = Metadata;
            for (int N = 1; N < int.MaxValue; N++)
            {
                string Candidate = Path.Combine(TemplatePath, "Template" + N + "." + Ext);
                if (!File.Exists(Candidate))
                {
                    FileName = Candidate;
                    return true;
                }
            }
            return false;
        }

        static TNoSelectTemplateFileName()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NoSelectTemplateFileNameUnit).TypeHandle);
        }
    }
}
