namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>
        /// Gives the user (nil: the user working now) access to a topic of the shared document (a word-processor document
        /// and the like, by its unique id).
        /// </summary>
        public ReMultiUser.TAccessItem AddAccessItem(string ATopicName, string ATopicGuid, string AUserName)
        {
            return AccessManager.Add(ATopicName, ATopicGuid, AUserName ?? CyveviaSystemTypes.TMEPGlobal.UserName, "");
        }
    }
}
