namespace UserControlHandlerUnit
{
    /// <summary>
    /// The document's control of what its users may do: whether its accounts may be changed (imported, replaced) is kept
    /// in the document's metadata as the yes/no value "lock-account-manipulation" (none: they may).
    /// </summary>
    [Borland.Delphi.TUnitName("UserControlHandlerUnit")]
    public class TUserControlHandler
    {
        public const string cLockAccountManipulationId = "lock-account-manipulation";

        private readonly AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;

        public TUserControlHandler(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            FAuditStorageUnit = AuditStorageUnit;
        }

        /// <summary>True when the document's accounts may not be changed.</summary>
        public bool LockAccountManipulation()
        {
            MvModelUnit.TBoolMd Lock = FAuditStorageUnit.GetMetadataModel().FindModel(cLockAccountManipulationId, false) as MvModelUnit.TBoolMd;
            return Lock != null && Lock.Value;
        }
    }
}
