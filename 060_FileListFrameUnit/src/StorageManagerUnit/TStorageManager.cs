using StorageTypes;

namespace StorageManagerUnit
{
    /// <summary>
    /// Opens storage files: a storage file is a zip archive whose "index.xml" member holds the file's
    /// metadata and the list of its entries.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageManagerUnit")]
    public class TStorageManager
    {
        public const string IndexName = "index.xml";

        /// <summary>The index attribute that names the archive member holding an entry's data.</summary>
        public const string DataAttribute = "data";

        /// <summary>
        /// A writer of the storage file aFileName with aMetaData in its index; the file is replaced when DoneWrite is
        /// called, and left as it was when the writer is freed before.
        /// </summary>
        public static IWriteManager GetWriteManager(string aFileName, TStorageMetaData aMetaData, TWriteSettings aSettings)
        {
            return new TStorageWriteManager(aFileName, aMetaData, aSettings);
        }

        public static IReadManager GetReadManager(string aFileName)
        {
            return new TStorageReadManager(aFileName);
        }

        /// <summary>
        /// Reads the metadata of aFileName into aMetaData and tells how the file can be opened; a file
        /// that cannot be read leaves aMetaData as it was. aMetaDataUtils, when given, validates what
        /// was read.
        /// </summary>
        public static TArchiveStatus GetFileMetaData(string aFileName, TStorageMetaData aMetaData, IMetaDataUtils aMetaDataUtils)
        {
            IReadManager ReadManager = GetReadManager(aFileName);
            try
            {
                TArchiveStatus Result = ReadManager.GetArchiveStatus();
                TStorageMetaData MetaData = ReadManager.GetMetaData();
                if (MetaData != null)
                {
                    aMetaData.Assign(MetaData);
                    if (aMetaDataUtils != null)
                        aMetaDataUtils.Validate(aMetaData, true);
                }
                return Result;
            }
            finally
            {
                ReadManager.Close();
            }
        }
    }
}
