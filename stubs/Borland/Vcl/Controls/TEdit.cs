// Stand-in for Borland.Vcl's TEdit: a one-line edit box.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TEdit : TCustomEdit
    {
        public TEdit(Component AOwner) : base(AOwner) { }
    }
}
