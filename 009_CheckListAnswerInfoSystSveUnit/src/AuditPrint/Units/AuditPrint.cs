using System.IO;
using Borland.Vcl;

namespace AuditPrint.Units
{
    /// <summary>The AuditPrint unit's routines: the report font of each audit font, the printouts' texts.</summary>
    public static class AuditPrint
    {
        /// <summary>The report font (057's TFontList alias) the audit font prints with.</summary>
        public static string CnvFontAlias(TAuditFontAlias Alias)
        {
            switch (Alias)
            {
                case TAuditFontAlias.afBold: return "BM";
                case TAuditFontAlias.afHeadline: return "H1";
                case TAuditFontAlias.afHeader: return "H2";
                case TAuditFontAlias.afSubHeader: return "H3";
                case TAuditFontAlias.afSmall: return "NS";
                case TAuditFontAlias.afSmallBold: return "BS";
                case TAuditFontAlias.afTableHeader: return "BS";
                case TAuditFontAlias.afSumBold: return "BM";
                default: return "NM";
            }
        }

        /// <summary>
        /// Reads a printout's texts (one a line: captions, headings) from the text file of that name in the program's
        /// folder; false, and the list left as it is, when there is no such file.
        /// </summary>
        public static bool FillStringListFromFile(TStringList StringList, string FileName)
        {
            string Path = System.IO.Path.Combine(CyveviaSystemTypes.TMEPGlobal.ProgramPath, FileName);
            if (!File.Exists(Path))
                return false;
            StringList.Clear();
            foreach (string Line in File.ReadAllLines(Path, System.Text.Encoding.UTF8))
                StringList.Add(Line);
            return true;
        }
    }
}
