namespace WeltaTix.Dialogs.SelectAccountsDlg
{
    public enum SelectState
    {
        /// <summary>
        /// NotSet is zero, the default before any selection is made.
        /// </summary>
        NotSet = 0,
        Selected = 1,
        Removed = 2,
        /// <summary>The account is in an interval of the list (not listed on its own).</summary>
        PartOfInterval = 3,
        NotSelected = NotSet
    }
}
