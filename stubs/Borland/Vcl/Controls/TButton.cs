// Stand-in for Borland.Vcl's TButton: a push button on a form (its caption; no user clicks it here).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TButton : TWinControl
    {
        public TButton(Component AOwner) : base(AOwner) { }
    }
}
