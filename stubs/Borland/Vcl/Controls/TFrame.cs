// Stand-in for Borland.Vcl's TFrame: a container control whose components are created from its view (.dfm) as a form's are; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TFrame : TWinControl
    {
        public TFrame(Component AOwner) : base(AOwner)
        {
            TDfmReader.ReadForm(this, GetType());
        }
    }
}
