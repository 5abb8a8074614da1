namespace DevExpress.Garsator.Accordion {
    /// <summary>
    /// Where the summary item is placed, if shown.
    /// </summary>
    public enum SummaryItemPosition {
        Bottom,
        Top,
        None
    }
}
