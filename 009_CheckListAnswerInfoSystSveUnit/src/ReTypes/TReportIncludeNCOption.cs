namespace ReTypes
{
    /// <summary>A kind of text a form gives to an own report (ncNotes: its notes, the memos with their three report flags).</summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TReportIncludeNCOption
    {
        ncNotes
    }

    /// <summary>The kinds of text an own report takes (a Delphi set of TReportIncludeNCOption: bit 1 shl the kind).</summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TReportIncludeNCOptions
    {
        ncsNone = 0,
        ncsNotes = 1 << (int)TReportIncludeNCOption.ncNotes
    }
}
