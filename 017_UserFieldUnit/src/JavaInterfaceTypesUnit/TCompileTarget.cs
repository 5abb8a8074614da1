namespace JavaInterfaceTypesUnit {
    /// <summary>
    /// Values start at 1, so a zero value is neither RTF nor HTML; keep these numbers stable if
    /// they are stored or exchanged.
    /// </summary>
    public enum TCompileTarget : byte {
        ctRTF = 1, ctHTML = 2,
        // 009's XBRL export compiles for this target (BvExportXbrlUnit): the XHTML document the report compiler writes.
        ctApplet = ctHTML
    }
} // namespace JavaInterfaceTypesUnit
