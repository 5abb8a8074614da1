using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace ClosingOfBooksImportUnit
{
    /// <summary>
    /// The accounts database a closing of books file holds (its "accounts-manager-package" entry), read into a temporary
    /// file of its own.
    /// </summary>
    public partial class TStorageReadClosingOfBooks
    {
        public partial class MetaTStorageReadClosingOfBooks
        {
            public static MetaTStorageReadClosingOfBooks Instance;
        }

        public TStorageReadClosingOfBooks(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId) : base(aIndexNode, MetaData, aCloudAssignmentId)
        {
        }

        /// <summary>The temporary file the database was written to; "" before the entry was read (or when it holds none).</summary>
        public string TempFileName = "";

        /// <summary>Writes the entry's database to a new temporary file (TempFileName); false when the entry holds none.</summary>
        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            string FileName = CyveviaSystemUtils.TFileUtils.GetTempFileName();
            TFileStream Data = new TFileStream(FileName, TFileStream.fmCreate);
            bool Result;
            try
            {
                Result = aReadManager.ReadEntryData(this, Data);
            }
            finally
            {
                Data.Free();
            }
            if (Result)
                TempFileName = FileName;
            else
                System.IO.File.Delete(FileName);
            return Result;
        }
    }
}
