namespace AuditAppUnit
{
    public abstract partial class TAuditApp
    {
        /// <summary>The open document is no longer a bureau client's file.</summary>
        public void DisconnectBureauFile()
        {
            AuditStorageUnit.TAuditStorageUnit FS = ActiveStorageUnit;
            if (FS == null)
                return;
            FS.IsBureauFile = false;
            FS.ClientInfo.PersonId = "";
            FS.ClientInfo.PeriodId = "";
            FS.ClientInfo.ServiceId = 0;
        }
    }
}
