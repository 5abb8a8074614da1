namespace RecentUsedFilesFrameUnit.Units
{
    /// <summary>The unit of the recent files frame, whose column widths (TColumnWidths) stand in UiMessageDlgExFormUnit.cs.</summary>
    public static class RecentUsedFilesFrameUnit
    {
    }
}
