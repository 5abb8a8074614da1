namespace WpTextControlView
{
    /// <summary>
    /// Location of one paragraph: its first line, line count, page and bookmark.
    /// </summary>
    internal  class ParagraphInfoModel
    {
        public string BookmarkId { get; set; }
        public int TextControlId { get; set; }
        public int StartLine { get; set; }
        public int NumberOfLines { get; set; }
        public int PageNumber { get; set; }
    }
}
