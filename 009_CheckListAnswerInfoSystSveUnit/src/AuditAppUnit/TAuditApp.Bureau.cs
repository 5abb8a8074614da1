namespace AuditAppUnit
{
    /// <summary>The application object's side of the bureau program (the client register the audit files are kept in).</summary>
    public abstract partial class TAuditApp
    {
        /// <summary>Whether the bureau program is used and connected.</summary>
        public bool BurauIsConnected
        {
            get { return tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected(); }
        }

        /// <summary>Shows the bureau's list of client files (the bureau program's catalogue).</summary>
        public void ShowBureauFileList()
        {
            TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ShowFileList();
        }
    }
}
