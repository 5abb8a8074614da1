using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace FileArchiveInterface
{
    /// <summary>
    /// Where the files of the forms' page layers are kept (a layer's content, such as a PDF background): a file is named
    /// by its form and its name. A stream opened here is handed back to the archive when it has been read or written.
    /// </summary>
    [TUnitName("FileArchiveInterface")]
    public interface IFileArchive
    {
        TStream OpenInputStream([In] string Form, [In] string FileName);

        TStream OpenOutputStream([In] string Form, [In] string FileName);

        void CloseInputStream(TStream Stream, [In] string Form, [In] string FileName);

        void CloseOutputStream(TStream Stream, [In] string Form, [In] string FileName);
    }
}
