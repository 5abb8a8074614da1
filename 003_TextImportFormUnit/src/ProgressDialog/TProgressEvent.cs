namespace ProgressDialog
{
    /// <summary>Runs step Index of a process; clearing Continue stops the run.</summary>
    public delegate void TProgressEvent(object Sender, int Index, ref bool Continue);
}
