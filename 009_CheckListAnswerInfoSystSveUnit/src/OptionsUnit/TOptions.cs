using Borland.Delphi;

namespace OptionsUnit
{
    /// <summary>
    /// The user's options of the audit program, kept in the settings (section "Options"): whether the help text above a
    /// form is shown expanded, whether printouts break pages, and where attached files are taken from and how a PDF
    /// printout handles them.
    /// </summary>
    [TUnitName("OptionsUnit")]
    public class TOptions
    {
        const string cSection = RePaths.Units.RePaths.cOptionsSection;

        static readonly TOptions FInstance = new TOptions();

        public static TOptions GetInstance()
        {
            return FInstance;
        }

        static CYVEVIASettingsUnit.TMEPSettings Settings
        {
            get { return CYVEVIASettingsUnit.TMEPSettings.GetInstance(); }
        }

        /// <summary>Whether the help text above a form is shown expanded (it is until the user collapses it).</summary>
        public bool GetMaxTopFrame()
        {
            return Settings.ReadBool(cSection, "MaxTopFrame", true, false);
        }

        public void SetMaxTopFrame(bool Value)
        {
            Settings.WriteBool(cSection, "MaxTopFrame", Value, false);
        }

        /// <summary>Whether printouts start each part on a new page.</summary>
        public bool GetIfPageBreaks()
        {
            return RePaths.Units.RePaths.GetIfPageBreaks();
        }

        public void SetIfPageBreaks(bool Value)
        {
            Settings.WriteBool(cSection, "PageBreaks", Value, false);
        }

        /// <summary>The folder attached files are taken from (the save folder until the user picks another), with a trailing delimiter when AddDelimiter.</summary>
        public string GetAttachmentPath(bool AddDelimiter)
        {
            string Result = Settings.ReadString(cSection, "AttachmentPath", "", false);
            if (Result == "")
                return RePaths.Units.RePaths.GetSavePath(AddDelimiter, false);
            return AddDelimiter ? Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Result) : Borland.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(Result);
        }

        /// <summary>How a PDF printout handles the attached files (not set until the user chooses).</summary>
        public PdfExportSettingsUnit.TAttachmentOptions GetAttachmentOptions()
        {
            return (PdfExportSettingsUnit.TAttachmentOptions)Settings.ReadInteger(cSection, "AttachmentOptions", (int)PdfExportSettingsUnit.TAttachmentOptions.aoNotSet, false);
        }

        public void SetAttachmentOptions(PdfExportSettingsUnit.TAttachmentOptions Value)
        {
            Settings.WriteInteger(cSection, "AttachmentOptions", (int)Value, false);
        }
    }
}
