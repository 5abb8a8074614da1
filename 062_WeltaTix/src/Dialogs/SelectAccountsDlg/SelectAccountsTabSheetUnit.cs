/*
 * Declares a parameterless void delegate type for signalling a selection change.
 */
namespace WeltaTix.Dialogs.SelectAccountsDlg
{
    public delegate void SelectionChanged();
}
