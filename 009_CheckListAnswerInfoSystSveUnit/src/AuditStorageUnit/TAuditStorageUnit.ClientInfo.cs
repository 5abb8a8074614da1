namespace AuditStorageUnit
{
    /// <summary>The document's bureau client: its ids, whether it is a bureau file and whether its bureau operation is closed.</summary>
    public partial class TAuditStorageUnit
    {
        readonly TClientInfo FClientInfo = new TClientInfo();

        public TClientInfo ClientInfo
        {
            get { return FClientInfo; }
        }

        /// <summary>Whether the document is a bureau client's file (opened from the bureau's client register).</summary>
        public bool IsBureauFile { get; set; }

        public bool IsBureauOperationClosed { get; set; }
    }
}
