namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        internal readonly PelviZo.TMEPStorageUnit FStorageUnit = new PelviZo.TMEPStorageUnit();

        /// <summary>The document's model managers (accounts, account rows ...), one of each class.</summary>
        public PelviZo.TMEPStorageUnit StorageUnit
        {
            get { return FStorageUnit; }
        }
    }
}
