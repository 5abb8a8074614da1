// Stand-in for Borland.Vcl's TCustomFrame: a container control whose components are created from its view (.dfm) as a form's are; nothing is drawn.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomFrame : TWinControl
    {
        public TCustomFrame(Component AOwner) : base(AOwner)
        {
            TDfmReader.ReadForm(this, GetType());
        }
    }
}
