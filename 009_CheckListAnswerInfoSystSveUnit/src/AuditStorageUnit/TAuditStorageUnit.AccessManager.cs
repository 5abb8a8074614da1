namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>Whether the user has locked the document (it is then read only: no import or change of its accounts).</summary>
        public bool UserHasLockedFile { get; set; }
    }
}
