namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>Whether the document is open as a shared file (several users work in it); its accounts are then not imported.</summary>
        public bool IsSharedFile { get; set; }
    }
}
