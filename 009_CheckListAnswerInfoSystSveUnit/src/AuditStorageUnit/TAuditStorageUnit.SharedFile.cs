namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>Whether the document is open as a shared file (several users work in it); its accounts are then not imported (its access manager keeps it).</summary>
        public bool IsSharedFile
        {
            get { return AccessManager.FileShared(); }
            set { AccessManager.Shared = value; }
        }
    }
}
