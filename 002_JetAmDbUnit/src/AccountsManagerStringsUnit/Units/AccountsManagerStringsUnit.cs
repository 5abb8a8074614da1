namespace AccountsManagerStringsUnit.Units
{
    /// <summary>Unit class of AccountsManagerStringsUnit: the accounts manager's resource strings.</summary>
    public sealed class AccountsManagerStringsUnit
    {
        public static string DescriptionForUnknownJournalEntryOrigin = "Unknown origin";
        public static string AccountsManagerStorageDescription = "Accounts database";
        public static string FutureDatabaseVersionError = "The accounts database has version %s, which is newer than this program can open.";
    }
}
