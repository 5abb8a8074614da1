namespace FileListFrameHelpClasses
{
    /// <summary>Turns a metadata value into the text its column shows.</summary>
    [Borland.Delphi.TUnitName("FileListFrameHelpClasses")]
    public delegate string TFormatColumnProc(string aValue);

    /// <summary>Compares two texts of a column for sorting (negative, 0, positive).</summary>
    [Borland.Delphi.TUnitName("FileListFrameHelpClasses")]
    public delegate int TSortColumnProc(string aText1, string aText2);

    /// <summary>
    /// An extra column of the file list: its caption and width, the metadata tag whose value it
    /// shows, the position it is moved to (ColNo), and optionally how it formats and sorts.
    /// </summary>
    [Borland.Delphi.TUnitName("FileListFrameHelpClasses")]
    public class TFileListColumn
    {
        public string Caption;
        public int Width;
        public int ColNo;
        public string MetaDataTag;
        public TFormatColumnProc FormatColumnProc;
        public TSortColumnProc SortColumnProc;
    }
}
