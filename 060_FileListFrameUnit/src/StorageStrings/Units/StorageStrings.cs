/*
 * Holds the user-facing texts of the storage and file list search.
 */
namespace StorageStrings.Units
{
    /// <summary>Unit class of StorageStrings: the document storage's resource strings.</summary>
    public sealed class StorageStrings
    {
        /// <summary>
        /// The %d and %s markers are Format-style placeholders that the caller fills with folder
        /// and file counts or the text searched for.
        /// </summary>
        public static string StorageStrings_FileOpenDescriptionStr = "The file is open by another user";
        public static string StorageStrings_FileAndFolderCountStr = "Searching... %d folders, %d files found";
        public static string StorageStrings_FolderCountStr = "Searching... %d folders";
        public static string StorageStrings_FileListSearchStr = "The end of the list was reached. Search again from the top?";
        public static string StorageStrings_FileListSearchNotFoundStr = "\"%s\" was not found.";
    }
}
