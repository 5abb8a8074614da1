// Stand-in for Borland.Vcl's TCustomControl: a windowed control that paints on its own canvas.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomControl : TWinControl
    {
        TCanvas FCanvas;

        public TCustomControl(Component AOwner) : base(AOwner) { }

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TCanvas(Width, Height);
                return FCanvas;
            }
        }

        protected virtual void Paint() { }

        public override void Invalidate() { Paint(); }
    }
}
