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

        /// <summary>
        /// Whether the user signs rightly: the password the assignment staff list holds for the user (by initials) must be
        /// given; a user without a password there signs freely. False when the user cancels.
        /// </summary>
        public bool ValidatePassword(string UserName)
        {
            MvModelUnit.TGridMd Grid = MvUtilsUnit.TMvUtil.GetGridModel(FAuditStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
            string Password = "";
            if (Grid != null)
                for (int i = 1; i < Grid.ModelCount(); i++)
                    if (UserName == MvUtilsUnit.TMvUtil.GetGridCellStrValue(Grid, "initials-edit", i))
                    {
                        Password = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Grid, "password", i);
                        break;
                    }
            if (Password == "")
                return true;
            string Given = "";
            if (UiInput.Units.UiInput.InputBox(Borland.Vcl.Units.Forms.Application.Title, "Password (" + UserName + ")", ref Given, 0, 0, null, 0) != 1)
                return false;
            return Given == Password;
        }

        /// <summary>
        /// Whether the user may set the status of the navigation items: always in a document that is not shared; in a
        /// shared one, only on items the document's access manager gives the user (by the item's id).
        /// </summary>
        public bool UserIsAllowedToSetStatusOnNodes(string UserName, System.Collections.Generic.List<MvNavigationTreeUnit.TItemMd> Nodes)
        {
            ReMultiUser.TAccessManager AccessManager = FAuditStorageUnit.AccessManager;
            if (!AccessManager.FileShared())
                return true;
            foreach (MvNavigationTreeUnit.TItemMd Node in Nodes)
            {
                bool Allowed = false;
                for (int i = 0; i < AccessManager.Count && !Allowed; i++)
                    Allowed = string.Equals(AccessManager.get_Items(i).TopicGuid, Node.Id, System.StringComparison.OrdinalIgnoreCase) && AccessManager.get_Items(i).UserName == UserName;
                if (!Allowed)
                    return false;
            }
            return true;
        }

        public void ShowNotAllowedToSetStatusOnSharedFile()
        {
            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0, "In this shared file you may not set the status of this item.", "", "");
        }

        /// <summary>True when the document's accounts may not be changed.</summary>
        public bool LockAccountManipulation()
        {
            MvModelUnit.TBoolMd Lock = FAuditStorageUnit.GetMetadataModel().FindModel(cLockAccountManipulationId, false) as MvModelUnit.TBoolMd;
            return Lock != null && Lock.Value;
        }
    }
}
