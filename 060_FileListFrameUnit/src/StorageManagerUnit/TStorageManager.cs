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
