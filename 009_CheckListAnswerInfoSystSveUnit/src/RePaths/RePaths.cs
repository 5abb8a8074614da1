using CYVEVIASettingsUnit;

namespace RePaths.Units
{
    /// <summary>
    /// The program's folders and the user's print settings, as the settings keep them (issue11 holds this unit; only the
    /// member the printouts call is written here).
    /// </summary>
    [Borland.Delphi.TUnitName("RePaths")]
    public static class RePaths
    {
        public const string cOptionsSection = "Options";

        /// <summary>Whether the printouts start their parts on new pages (the user's setting; on unless turned off).</summary>
        public static bool GetIfPageBreaks()
        {
            return TMEPSettings.GetInstance().ReadBool(cOptionsSection, "PageBreaks", true, false);
        }
    }
}
