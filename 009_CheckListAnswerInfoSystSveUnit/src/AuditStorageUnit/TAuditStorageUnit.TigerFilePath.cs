namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The bureau's folder of a bureau client's document ("" for any other document); a PDF of it goes there.</summary>
        public string TigerFilePath { get; set; } = "";
    }
}
