namespace AccountsManagerStringsUnit.Units
{
    /// <summary>Unit class of AccountsManagerStringsUnit: the accounts manager's resource strings. Their texts are in no
    /// part of the tree, so each reads as its name (as 008's and 025's resources do).</summary>
    public sealed class AccountsManagerStringsUnit
    {
        public static string DescriptionForUnknownJournalEntryOrigin = "DescriptionForUnknownJournalEntryOrigin";
        public static string AccountsManagerStorageDescription = "AccountsManagerStorageDescription";
        public static string FutureDatabaseVersionError = "FutureDatabaseVersionError";
    }
}
