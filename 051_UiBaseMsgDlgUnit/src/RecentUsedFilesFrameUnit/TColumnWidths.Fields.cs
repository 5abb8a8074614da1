namespace RecentUsedFilesFrameUnit
{
    /// <summary>The recent files list's column widths (date, file name, description), as the class's properties keep them.</summary>
    public partial class TColumnWidths
    {
        internal int FDateWidth;
        internal int FFileNameWidth;
        internal int FDescriptionWidth;

        public partial class MetaTColumnWidths
        {
            public static MetaTColumnWidths Instance;
        }
    }
}
