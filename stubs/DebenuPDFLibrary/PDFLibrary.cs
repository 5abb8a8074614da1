// Stand-in for the Debenu PDF library's wrapper class PDFLibrary (DebenuPDFLibraryDLL1511; the native library is served by no
// registry): only the members the program calls. No licence key unlocks it here: UnlockKey answers 0, and a locked library
// does nothing and answers 0, as the library does before it is unlocked.
using System;

namespace DebenuPDFLibraryDLL1511
{
    public class PDFLibrary : IDisposable
    {
        /// <summary>The wrapper over the native library in DllFileName (which is not on these machines).</summary>
        public PDFLibrary(string DllFileName)
        {
        }

        /// <summary>1 when the key unlocks the library; no key does here.</summary>
        public int UnlockKey(string LicenseKey)
        {
            return 0;
        }

        public int SetPageSize(string PaperName) { return 0; }

        public int NewDocument() { return 0; }

        public int NewPage() { return 0; }

        public int SelectPage(int PageNumber) { return 0; }

        public int PageCount() { return 0; }

        public double PageWidth() { return 0; }

        public double PageHeight() { return 0; }

        public int SetPageDimensions(double NewPageWidth, double NewPageHeight) { return 0; }

        public int ImportEMFFromFile(string FileName, int FontOptions, int GraphicsOptions) { return 0; }

        public int SelectImage(int ImageID) { return 0; }

        public int DrawImage(double Left, double Top, double Width, double Height) { return 0; }

        public int NewOutline(int Parent, string Title, int DestPage, double DestPosition) { return 0; }

        public int AddNoteAnnotation(double Left, double Top, int AnnotType, double PopupLeft, double PopupTop, double PopupWidth, double PopupHeight, string Title, string Contents, double Red, double Green, double Blue, int Open) { return 0; }

        public int LoadFromFile(string FileName, string Password) { return 0; }

        public int SaveToFile(string FileName) { return 0; }

        public int RenderPageToDC(double DPI, int Page, IntPtr DC) { return 0; }

        public void Dispose()
        {
        }
    }
}
