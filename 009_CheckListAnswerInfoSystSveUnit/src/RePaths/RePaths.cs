using System;
using System.IO;

namespace RePaths.Units
{
    /// <summary>
    /// Unit class of RePaths: the audit program's folders, as the user set them in the settings (section "Paths").
    /// </summary>
    [Borland.Delphi.TUnitName("RePaths")]
    public sealed class RePaths
    {
        const string cPathsSection = "Paths";

        /// <summary>
        /// The template library: the folder of the templates new documents are made from and templates are saved to (setting
        /// "TemplatesPath"; "Templates" in the program's shared data folder when none is set), with a trailing delimiter
        /// when AddDelimiter.
        /// </summary>
        public static string GetTemplatesPath(bool AddDelimiter)
        {
            string Result = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cPathsSection, "TemplatesPath", "", false);
            if (Result == "")
                Result = Path.Combine(CyveviaSystemTypes.TMEPGlobal.GetProgramDataPathFromLocale(), "Templates");
            return AddDelimiter ? Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Result) : Borland.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(Result);
        }
        /// <summary>
        /// The folder PDF exports are written to (setting "PDFExportPath"; the save folder when none is set), with a trailing
        /// delimiter when AddDelimiter.
        /// </summary>
        public static string GetPDFExportPath(bool AddDelimiter)
        {
            string Result = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cPathsSection, "PDFExportPath", "", false);
            if (Result == "")
                return GetSavePath(AddDelimiter, false);
            return AddDelimiter ? Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Result) : Borland.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(Result);
        }

        public const string cOptionsSection = "Options";

        /// <summary>
        /// The folder audit files are saved in (setting "SavePath"; the user's documents folder when none is set), with a
        /// trailing delimiter when AddDelimiter; AllUsers reads the setting of all users.
        /// </summary>
        public static string GetSavePath(bool AddDelimiter, bool AllUsers)
        {
            string Result = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cPathsSection, "SavePath", "", AllUsers);
            if (Result == "")
                Result = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return AddDelimiter ? Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Result) : Borland.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(Result);
        }

        /// <summary>
        /// The folder the annual accounts program's files (closing of books, SIE) are imported from (setting
        /// "BokslutImportPath"; "" when none is set), with a trailing delimiter when AddDelimiter and a folder is set.
        /// </summary>
        public static string GetBokslutImportPath(bool AddDelimiter)
        {
            string Result = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cPathsSection, "BokslutImportPath", "", false);
            return AddDelimiter && Result != "" ? Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Result) : Result;
        }

        /// <summary>
        /// Whether a transfer from the annual accounts program takes all financial years from its closing of books
        /// file (the accounts database it holds) rather than an SIE file (setting "MultYearTransfer"; off when none is set).
        /// </summary>
        public static bool GetMultYearTransfer()
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(cPathsSection, "MultYearTransfer", false, false);
        }

        /// <summary>
        /// Whether the user lets a new financial year's conversion do the task (setting "YearConvTask" and the task's
        /// number, in the section "Options"; on unless turned off).
        /// </summary>
        public static bool GetYearConvTask(OptionsUnit.TConvType ConvType)
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(cOptionsSection, "YearConvTask" + ((int)ConvType).ToString(), true, false);
        }

        /// <summary>Whether the printouts start their parts on new pages (the user's setting; on unless turned off).</summary>
        public static bool GetIfPageBreaks()
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(cOptionsSection, "PageBreaks", true, false);
        }

        /// <summary>
        /// Whether the work papers are kept as account specifications, which the printouts print without the post's
        /// account compilation and assessment (setting "AccountSpec" in "Options"; off unless turned on).
        /// </summary>
        public static bool GetAccountSpec()
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(cOptionsSection, "AccountSpec", false, false);
        }

        /// <summary>Whether the printouts print their charts (the user's setting; on unless turned off).</summary>
        public static bool GetIfGraphs()
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(cOptionsSection, "Graphs", true, false);
        }
    }
}
