// Stand-in for Borland.Vcl's TSaveDialog: the open dialog's file name and folder for a file to be written; no one picks a file here, so Execute answers false.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TSaveDialog : TOpenDialog
    {
        public TSaveDialog(Component AOwner) : base(AOwner) { }
    }
}
