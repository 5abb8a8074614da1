using System.IO;

namespace StorageFileStreamUnit
{
    /// <summary>
    /// A file stream an entry hands the storage writer: with ADeleteOnFree the file (a temporary copy) is deleted once the
    /// writer frees the stream.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageFileStreamUnit")]
    public class TStorageFileStream : Borland.Vcl.TFileStream
    {
        readonly bool FDeleteOnFree;

        public TStorageFileStream(string AFileName, ushort AMode, bool ADeleteOnFree) : base(AFileName, AMode)
        {
            FDeleteOnFree = ADeleteOnFree;
        }

        public override void Dispose()
        {
            base.Dispose();
            if (FDeleteOnFree)
                File.Delete(FileName);
        }
    }
}
