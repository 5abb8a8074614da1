// Stand-in for Borland.Vcl's TCustomControl: a windowed control that paints itself on its own canvas.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomControl : TWinControl
    {
        TCanvas FCanvas;

        public TCustomControl(Component AOwner) : base(AOwner) { }

        /// <summary>
        /// A bitmap that keeps what is drawn on it, unlike the VCL's canvas, which paints on the
        /// window.
        /// </summary>
        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TCanvas(Width, Height);
                return FCanvas;
            }
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (FCanvas != null)
                FCanvas.SetSize(AWidth, AHeight);
        }

        public override void Destroy()
        {
            if (FCanvas != null)
                FCanvas.Free();
            base.Destroy();
        }
    }
}
