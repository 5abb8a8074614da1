/*
 * Event handler delegate types for a dialog closing, a dialog closed, a help request and a new
 * folder request. Only the help request handler is public.
 */
namespace DevExpress.Xpf.Dialogs
{
    internal delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs e);
    internal delegate void DialogClosedEventHandler(object sender, DialogClosedEventArgs e);
    public delegate void HelpRequestEventHandler(object sender, HelpRequestEventArgs e);
    internal delegate void MakeNewFolderRequestEventHandler(object sender, MakeNewFolderRequestEventArgs e);
}
