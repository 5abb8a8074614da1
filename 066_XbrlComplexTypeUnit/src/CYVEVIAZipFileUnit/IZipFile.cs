using Borland.Delphi;
using Borland.Vcl;

namespace CYVEVIAZipFileUnit
{
    /// <summary>
    /// A zip archive opened on a file: its entries are read into and written from streams,
    /// protected with Password when one is set. Changes are written when the archive is closed.
    /// </summary>
    [TUnitName("CYVEVIAZipFileUnit")]
    public interface IZipFile
    {
        string Password { get; set; }
        void Open(string aFileName, bool aReadOnly);
        bool EntryExists(string aEntryName);
        void UnZip(TStream aStream, string aEntryName);
        void Zip(TStream aStream, string aEntryName);
        void Delete(string aEntryName);
        void Close();
    }
}
