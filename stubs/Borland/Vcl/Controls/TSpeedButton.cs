// Stand-in for Borland.Vcl's TSpeedButton: a flat button that raises OnClick when clicked.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TSpeedButton : TGraphicControl
    {
        public TSpeedButton(Component AOwner) : base(AOwner) { }
    }
}
