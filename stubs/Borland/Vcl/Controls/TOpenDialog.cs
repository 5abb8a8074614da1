// Stand-in for Borland.Vcl's TOpenDialog: holds the file name and folder; no one picks a file here, so Execute answers false.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TOpenDialog : Component
    {
        public string FileName = "";
        public string InitialDir = "";
        public string Filter = "";
        public string Title = "";
        public string DefaultExt = "";

        public TOpenDialog(Component AOwner) { }

        public virtual bool Execute() { return false; }

        /// <summary>Execute with the window that owns the dialog.</summary>
        public virtual bool Execute(System.IntPtr ParentWnd) { return Execute(); }

        public void Free() { Dispose(); }
    }
}
