// Stand-in for Borland.Vcl's TListBox.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TListBox : TCustomListBox
    {
        public TListBox(Component AOwner) : base(AOwner) { }
    }
}
