namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The post (form address) the user last visited in the document; "" before any.</summary>
        public string LastVisitedPost { get; set; } = "";
    }
}
