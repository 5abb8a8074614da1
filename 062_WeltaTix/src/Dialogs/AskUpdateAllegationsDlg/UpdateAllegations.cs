namespace WeltaTix.Dialogs.AskUpdateAllegationsDlg
{
    /// <summary>
    /// The program's update-allegations dialog, handed to TUpdateAllegations at start.
    /// </summary>
    public class UpdateAllegations : UpdateAllegationsUnit.IUpdateAllegations
    {
    }
}
