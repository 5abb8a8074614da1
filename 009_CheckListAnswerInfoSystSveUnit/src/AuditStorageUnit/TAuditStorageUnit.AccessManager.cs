namespace AuditStorageUnit
{
    /// <summary>
    /// Who may work with the document: its access manager (a shared document's users and topics) and whether the user
    /// has locked the file (a locked file is read and printed, not changed), kept with the document's metadata.
    /// </summary>
    public partial class TAuditStorageUnit
    {
        const string cUserLockedFileId = "user-locked-file";

        readonly ReMultiUser.TAccessManager FAccessManager = new ReMultiUser.TAccessManager();

        public ReMultiUser.TAccessManager AccessManager
        {
            get { return FAccessManager; }
        }

        public bool UserHasLockedFile
        {
            get
            {
                MvModelUnit.TBoolMd Md = GetMetadataModel().FindModel(cUserLockedFileId, false) as MvModelUnit.TBoolMd;
                return Md != null && Md.Value;
            }
            set
            {
                MvModelUnit.TBoolMd Md = GetMetadataModel().FindModel(cUserLockedFileId, false) as MvModelUnit.TBoolMd;
                if (Md == null)
                    GetMetadataModel().AddModel(new MvModelUnit.TBoolMd(cUserLockedFileId, value, true), true);
                else
                    Md.Value = value;
            }
        }
    }
}
